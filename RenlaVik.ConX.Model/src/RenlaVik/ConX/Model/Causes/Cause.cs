namespace RenlaVik.ConX.Model.Causes
{
    using System;
    using System.Linq;

    /// <summary>
    /// Represents a single cause message.
    /// </summary>
    [Serializable]
    public class Cause : ICause
    {
        /// <summary>
        /// Initializes a new <see cref="Cause"/> instance.
        /// </summary>
        /// <param name="isFailure">Flag that indicates if this cause is failure.</param>
        public Cause(bool isFailure = true)
        {
            // Only IsFailure is set here; Message and Severity stay null and the codes stay 0
            // until the caller assigns them in the initializer.
            IsFailure = isFailure;
        }
        
        /// <summary>
        /// Gets or sets the cause message.
        /// </summary>
        public String Message { get; set; }

        /// <summary>
        /// Gets or sets the cause severity.
        /// </summary>
        public String Severity { get; set; }

        /// <summary>
        /// Gets or sets the cause code.
        /// </summary>
        public Int32 Code { get; set; }

        /// <summary>
        /// Result code from Sip Invite response.
        /// </summary>
        public Int32 ResultCode { get; set; }

        /// <summary>
        /// Gets or sets the flag that indicates if this cause is failure.
        /// </summary>
        public Boolean IsFailure { get; set; }
    }
}
