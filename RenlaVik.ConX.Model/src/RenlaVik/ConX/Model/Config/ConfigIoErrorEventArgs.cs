namespace RenlaVik.ConX.Model.Config
{
    using System;

    /// <summary>
    /// Represents event data for I/O errors.
    /// </summary>
    public class ConfigIoErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Intitializes a new <see cref="ConfigIoErrorEventArgs"/> instance.
        /// </summary>
        /// <param name="ex">Exception associated with this event.</param>
        public ConfigIoErrorEventArgs(Exception ex)
        {
            // The exception is stored as given; a null argument yields a null Reason.
            Reason = ex;
        }

        /// <summary>
        /// Gets the exception associated with this event.
        /// </summary>
        public Exception Reason { get; private set; }
    }
}
