namespace RenlaVik.ConX.Model.FSM
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Basic state class.
    /// </summary>
    public class BaseState : IAsyncState, IDisposable
    {
        /// <summary>
        /// May be null, as with FinishedState; a null list means no transition out of this state is
        /// allowed.
        /// </summary>
        protected IList<string> _allowedStates;
        protected Boolean Disposed;

        /// <summary>
        /// Initializes a new <see cref="BaseState"/> instance.
        /// </summary>
        /// <param name="key">Key of the state.</param>
        /// <param name="allowedStates">List of accessible states.</param>
        public BaseState(String key, IList<String> allowedStates)
        {
            this.HasError = false;
            this.Error = null;
            this.Key = key;
            _allowedStates = allowedStates;
            this.TokenSource = new CancellationTokenSource();
            this.Data = null;
        }

        /// <summary>
        /// Performs state-related disposal.
        /// </summary>
        public void Dispose()
        {
            // No finalizer is declared and GC.SuppressFinalize is not called, so disposal happens
            // only through this explicit call.
            this.Dispose(true);
        }

        /// <summary>
        /// Performs state-related disposal.
        /// </summary>
        /// <param name="disposing">A value indicating whether this method was called by Dispose() method.</param>
        protected virtual void Dispose(Boolean disposing)
        {
            // The guard makes repeated Dispose calls harmless; after disposal TokenSource is null,
            // so callers must not touch it.
            if (!this.Disposed)
            {
                this.TokenSource.Dispose();
                this.TokenSource = null;

                this.Disposed = true;
            }
        }

        /// <summary>
        /// Reserved method for Enter(IAsyncState prevState) override.
        /// </summary>
        /// <param name="prevState">State just quit.</param>
        /// <param name="param">State parameters</param>
        /// <returns>A 'fast' async task.</returns>
        public virtual Task Enter(IAsyncState prevState, Object param)
        {
            // Null here means a synchronous state: the machine then skips the OnComplete
            // continuation.
            return null;
        }

        /// <summary>
        /// Called when exiting current state.
        /// </summary>
        public virtual void Exit()
        {
        }

        /// <summary>
        /// Returns a value indicating whether the specified state can transited from this state.
        /// </summary>
        /// <param name="state">State to check transition possibility.</param>
        /// <returns>Value indicating whether the specified state can transited from this state.</returns>
        public virtual Boolean IsTransitionAllowed(IAsyncState state)
        {
            // Compares keys only, so any state instance with a matching Key passes. The state
            // argument must not be null.
            return _allowedStates?.Contains(state.Key) ?? false;
        }

        /// <summary>
        /// Called when all Enter(IAsyncState prevState, object state) processing is finished.
        /// </summary>
        /// <remarks>Use this method to initialize substate and substate machine.</remarks>
        public virtual void OnComplete(Task t, Object state)
        {
        }

        /// <summary>
        /// Gets the flag identified that this state has error.
        /// </summary>
        public Boolean HasError { get; private set; }

        /// <summary>
        /// Gets the state error.
        /// </summary>
        public Exception Error { get; private set; }

        /// <summary>
        /// Gets unique key of the state.
        /// </summary>
        public String Key { get; }

        /// <summary>
        /// Gets or sets the state data.
        /// </summary>
        public Object Data { get; set; }

        /// <summary>
        /// Gets a cancellation token source that can be used to cancel any outstanding requests.
        /// </summary>
        public CancellationTokenSource TokenSource { get; private set; }

        /// <summary>
        /// Sets the error condition.
        /// </summary>
        /// <param name="ex">Exception to assiciate wirh this state.</param>
        protected void SetError(Exception ex)
        {
            this.HasError = true;
            this.Error = ex;
        }
    }
}
