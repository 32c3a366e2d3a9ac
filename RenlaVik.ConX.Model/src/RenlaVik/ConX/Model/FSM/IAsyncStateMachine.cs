using System;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Model.FSM
{
    /// <summary>
    /// Runs one IAsyncState at a time; TransitionTo looks the state up by key, and States decide
    /// through IsTransitionAllowed whether a move is accepted.
    /// </summary>
    public interface IAsyncStateMachine : IDisposable
    {
        /// <summary>
        /// Initiates transition to state with given key and custom state parameter.
        /// </summary>
        /// <param name="stateKey">The state key.</param>
        /// <param name="param">The param.</param>
        Task TransitionTo(string stateKey, object param = null);

        /// <summary>
        /// Called by state when it fails.
        /// </summary>
        /// <param name="state">The state that failed.</param>
        void OnStateFailed(IAsyncState state);

        /// <summary>
        /// Gets the state machine unique key.
        /// </summary>
        /// <value>The key.</value>
        string Key { get; }

        /// <summary>
        /// Gets the current state.
        /// </summary>
        /// <value>The state.</value>
        IAsyncState State { get; }

        /// <summary>
        /// Gets the failed state.
        /// </summary>
        /// <value>The failed state.</value>
        IAsyncState FailedState { get; }

        /// <summary>
        /// Occurs when state gets changed.
        /// </summary>
        event EventHandler StateChangedEvent;
    }
}
