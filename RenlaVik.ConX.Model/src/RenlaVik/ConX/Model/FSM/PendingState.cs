namespace RenlaVik.ConX.Model.FSM
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Pseudo-state to execute async function to gain another state.
    /// </summary>
    public class PendingState : BaseState
    {
        /// <summary>
        /// Unique key of this state.
        /// </summary>
        public const String KEY = "PendingState";

        /// <summary>
        /// Intialized a new <see cref="PendingState"/> instance.
        /// </summary>
        /// <param name="allowedStates">List of accessible states.</param>
        public PendingState(IList<String> allowedStates)
            : base(KEY, allowedStates)
        {
        }
    }
}
