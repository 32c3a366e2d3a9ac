namespace RenlaVik.ConX.Model.FSM
{
    using System;

    /// <summary>
    /// The final state of the FSM.
    /// </summary>
    public class FinishedState : BaseState
    {
        /// <summary>
        /// Unique key of this state.
        /// </summary>
        public const String KEY = "FinishedState";

        /// <summary>
        /// Initializes a new <see cref="FinishedState"/> instance.
        /// </summary>
        public FinishedState()
            : base(KEY, null)
        {
        }
    }
}
