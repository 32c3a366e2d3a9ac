namespace RenlaVik.ConX.Model.FSM
{
    using System;

    /// <summary>
    /// Arguments for the <see cref="SimpleStateMachine.StateChangedEvent"/> event.
    /// </summary>
    public class FsmStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the state the FSM transited to.
        /// </summary>
        public IAsyncState NewState { get; set; }
    }
}
