using System;
using System.Threading;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Model.FSM
{
    /// <summary>
    /// Interface IAsyncState
    /// </summary>
    public interface IAsyncState : IDisposable
    {
        /// <summary>
        /// Creates a task of Enter.
        /// </summary>
        /// <param name="prevState">The previous state.</param>
        /// <param name="param">Custom parameter.</param>
        /// <returns>The Enter task.</returns>
        Task Enter(IAsyncState prevState, object param);

        /// <summary>
        /// Tells this state to exit.
        /// </summary>
        void Exit();

        /// <summary>
        /// Asks if the transition from this state to the given state is ok.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns><c>true</c> if OK, <c>false</c> otherwise.</returns>
        bool IsTransitionAllowed(IAsyncState state);

        /// <summary>
        /// Called when task t is completed.
        /// </summary>
        /// <param name="t">The task that is completed.</param>
        /// <param name="state">Async state that executed the task.</param>
        void OnComplete(Task t, object state);

        /// <summary>
        /// Gets a value indicating whether the async state had an error.
        /// </summary>
        /// <value><c>true</c> if this instance has error; otherwise, <c>false</c>.</value>
        bool HasError { get; }

        /// <summary>
        /// Gets the error that occured in Enter, if any.
        /// </summary>
        /// <value>The error.</value>
        Exception Error { get; }

        /// <summary>
        /// Gets the state key.
        /// </summary>
        /// <value>The key.</value>
        string Key { get; }

        /// <summary>
        /// Gets or sets the state data.
        /// </summary>
        /// <value>he state data.</value>
        object Data { get; set; }

        /// <summary>
        /// Gets the token source to control cancellation of tasks currently running in state.
        /// </summary>
        /// <value>The token source.</value>
        CancellationTokenSource TokenSource { get; }
    }
}
