namespace RenlaVik.ConX.Model.FSM
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents simplified state machine.
    /// </summary>
    public class SimpleStateMachine : IAsyncStateMachine, IDisposable
    {
        private Dispatcher _disp;
        private Boolean Disposed;
        private IDictionary<String, IAsyncState> _states = new Dictionary<String, IAsyncState>();
        private object _syncRoot = new object();

        /// <summary>
        /// Initializes a new <see cref="SimpleStateMachine"/> instance.
        /// </summary>
        /// <param name="disp">The underlying Dispatcher.</param>
        /// <param name="key">Unique key of the FSM.</param>
        /// <param name="states">List of FSM states.</param>
        public SimpleStateMachine(System.Windows.Threading.Dispatcher disp, String key, IList<IAsyncState> states)
        {
            // Duplicate keys make Dictionary.Add throw, so every state in the list must have a
            // distinct Key.
            foreach (IAsyncState s in states)
            {
                _states.Add(s.Key, s);
            }

            this.FailedState = null;
            this.State = null;
            this.Key = key;

            // Wraps the WPF dispatcher so state-change events are raised on the UI thread,
            // asynchronously after the transition.
            _disp = new Dispatcher(disp);
        }

        /// <summary>
        /// Performs disposal of FSM resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Performs disposal of FSM resources.
        /// </summary>
        /// <param name="disposing">A value indicating that this method was called by Dispose().</param>
        protected virtual void Dispose(bool disposing)
        {
            // Disposes every registered state, including the current one. After this, _states is
            // null and TransitionTo throws.
            lock (_syncRoot)
            {
                if (!Disposed)
                {
                    foreach (KeyValuePair<String, IAsyncState> p in _states)
                    {
                        p.Value.Dispose();
                    }

                    _states.Clear();
                    _states = null;

                    this.Disposed = true;
                }
            }
        }

        /// <summary>
        /// Moves state machine to the new state.
        /// </summary>
        /// <param name="stateKey">Key of the new state.</param>
        /// <param name="param">State parameters.</param>
        /// <returns>An async function.</returns>
        public Task TransitionTo(String stateKey, Object param = null)
        {
            Task t = null;

            // The lock serialises transitions; Exit, Enter, and their synchronous parts all run
            // while it is held.
            lock (_syncRoot)
            {
                // Verify trasition possibility
                if (State == null || State.IsTransitionAllowed(_states[stateKey]))
                {
                    // Exit from current state
                    IAsyncState prevState = State;

                    // Exit runs before State is reassigned, so Exit always sees the outgoing state
                    // as current.
                    State?.Exit();
                    State = _states[stateKey];

                    // Начинаем вход в новый state.
                    t = State.Enter(prevState, param);
                    // The new state is passed as an argument instead of being read inside the
                    // lambda, so the event reports this transition even if State changes again
                    // first.
                    _disp?.BeginInvoke(new Action<IAsyncState>((s) => StateChangedEvent?.Invoke(this, new FsmStateChangedEventArgs() { NewState = s })), State);

                    // Если состояние ассинхронное, то обрабатываем окончание команды.
                    if (t != null)
                    {
                        // The entered state is captured when the continuation is created, so
                        // OnComplete is called on the state that started the task even if another
                        // transition happens first.
                        IAsyncState entered = State;
                        t.ContinueWith((Task t1, Object m) => { entered.OnComplete(t1, m); }, this);
                    }
                }
                else
                {
                    // An unknown stateKey throws KeyNotFoundException from the dictionary lookup
                    // instead of this exception.
                    throw new ArgumentException("Transition not allowed");
                }
            }

            return t;
        }

        /// <summary>
        /// Called when the state machine terminated with failed state.
        /// </summary>
        /// <param name="state">Terminated with this state.</param>
        public void OnStateFailed(IAsyncState state)
        {
            this.FailedState = state;
            // FailedState is recorded before the transition, so it is already set when the change
            // to FinishedState is reported. This throws if the current state does not allow
            // FinishedState.
            this.TransitionTo(FinishedState.KEY, null);               // Завершающее состояние
        }

        /// <summary>
        /// Fires when the state of state machine is changed.
        /// </summary>
        public event EventHandler StateChangedEvent;

        /// <summary>
        /// Gets the key of the state machine.
        /// </summary>
        public String Key { get; }

        /// <summary>
        /// Gets the state machine state.
        /// </summary>
        public IAsyncState State { get; private set; }

        /// <summary>
        /// Gets the failed state encountered during state machine.
        /// </summary>
        public IAsyncState FailedState { get; private set; }
    }
}
