/*
 * Provides the shared machinery for asynchronous activities: an optional completion callback sent
 * through a dispatcher, and a keyed signal mechanism. An event handler records a result with
 * CompletionEventSetWithParams, and a worker thread blocks in DoCompletionOnEvent until the
 * ManualResetEvent registered for that key is set. Each key has its own queue of EventParams, so
 * every signal recorded before the wait ends is delivered, one callback per queued entry. A
 * subclass must call RegistrCompletionEvent for a key before waiting on it, or the wait returns at
 * once with no callback. The dictionaries and the Disposed flag are guarded by _syncRoot, which
 * Dispose and each derived Dispose also lock.
 */
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Activities;
using RenlaVik.ConX.Model.Causes;
using RenlaVik.ConX.Model.DataSharing;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public partial class ActivityBase : IAsyncActivity, IDisposable
    {
        protected WellKnownServices _services;
        protected Action<Exception, object> _onComplete;

        protected Dispatcher _disp;
        protected object _syncRoot;
        /// <summary>
        /// Pending results for each event key. Keys are never removed here; TryDequeueEventParemets
        /// empties the queues.
        /// </summary>
        private Dictionary<string, Queue<EventParams>> _eventParameters= new Dictionary<string, Queue<EventParams>>();
        /// <summary>
        /// Wait handles for each key, owned by the activity: Dispose disposes each one.
        /// </summary>
        private Dictionary<string, ManualResetEvent> _registredEvents = new Dictionary<string, ManualResetEvent>();

        /// <summary>
        /// Default wait for DoCompletionOnEvent in milliseconds, i.e. 30 seconds.
        /// </summary>
        protected const int DEFAULT_ACTIVITY_TIMEOUT = 30000;

        public ActivityBase(WellKnownServices services, Action<Exception, object> onComplete = null)
        {
            _services = services;
            _onComplete = onComplete;
            // Wraps the services' dispatcher; DoCompletionAction posts its callbacks through it
            // instead of calling them on the worker thread.
            _disp = new Dispatcher(_services.Dispatcher);
            _syncRoot = new object();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected bool Disposed = false; // to detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            // Monitor locks are re-entrant, so a derived override can already hold _syncRoot when
            // it calls this.
            lock (_syncRoot)
            {
                if (!Disposed)
                {
                    _services = null;
                    _onComplete = null;
                    Context = null;
                    foreach (var item in _registredEvents)
                    {
                        item.Value?.Dispose();
                    }
                    // With the maps set to null, later lookups throw NullReferenceException;
                    // TryDequeueEventParemets catches that and reports no entry.
                    _registredEvents = null;
                    _eventParameters = null;
                    Disposed = true;
                }
            }
        }

        public object Context { get; set; }

        public virtual Task Execute(object param = null, Action<Exception, object> onComplete = null)
        {
            return null;
        }

        #region Activity methods

        protected virtual void DoCompletionAction(Exception ex, object data, Action<Exception, object> onComplete)
        {
            // With neither a per-call nor a constructor callback there is nothing to notify, so
            // even the exception is not logged.
            if (onComplete == null && _onComplete == null)
            {
                return;
            }
            if (ex != null)
            {
                _services?.Logger?.Exception(ex);
            }
            // The member callback is passed as the dispatcher argument, so its value at this
            // moment is used even if Dispose sets _onComplete to null before the dispatcher runs
            // the lambda. The per-call callback wins over the constructor one, and exceptions
            // thrown by either are caught and discarded.
            _disp.BeginInvoke((onComplete_member) =>
            {
                try
                {
                    if (onComplete != null)
                    {
                        onComplete(ex, data);
                    }
                    else if (onComplete_member != null)
                    {
                        onComplete_member(ex, data);
                    }
                }
                catch (Exception )
                {
                }
            }, _onComplete);
        }
        /// <summary>
        /// Logs the failure and then hands it to the callback as the exception argument, with data
        /// passed through unchanged.
        /// </summary>
        protected virtual void ErrorHandler(ILogger logger, Exception ex, object data, Action<Exception, object> onComplete)
        {
            logger.Exception(ex);
            DoCompletionAction(ex, data, onComplete);
        }
        protected void ErrorHandler(Exception ex, object data, Action<Exception, object> onComplete)
        {
            ErrorHandler(_services.Logger, ex, data, onComplete);
        }
        /// <summary>
        /// Records one result for eventKey and wakes the waiter. Results are queued, not
        /// overwritten: if the key is signalled twice before DoCompletionOnEvent drains it, both
        /// entries are delivered in order. The ManualResetEvent is never reset here, so once set it
        /// stays signalled. If no handle is registered for the key, the entry is still queued.
        /// </summary>
        protected void CompletionEventSetWithParams(string eventKey, Exception ex, object data)
        {
            if (ex != null)
            {
                _services?.Logger?.Exception(ex);
            }
            string traceStr = null;
            lock (_syncRoot)
            {
                Queue<EventParams> param = null;

                if (_eventParameters.TryGetValue(eventKey, out param))
                {
                    param.Enqueue(new EventParams (ex, data));
                    traceStr = string.Format(@"CompletionEventSetWithParams {0} KEY ALREADY EXISTS. new params: {1}, {2}", eventKey, ex, data);
                }
                else
                {
                    param = new Queue<EventParams>();
                    param.Enqueue(new EventParams(ex, data));
                    _eventParameters[eventKey] = param;
                    traceStr = string.Format(@"CompletionEventSetWithParams {0} key is new params: {1}, {2}", eventKey, ex, data);
                }
                ManualResetEvent restEvent = null;
                if (_registredEvents.TryGetValue(eventKey, out restEvent))
                {
                    restEvent.Set();
                }
            }
            _services?.Logger?.Trace(traceStr);
        }
        protected void CompletionEventSetWithLogError(string eventKey, Exception ex, object data)
        {
            _services.Logger.Debug(string.Format(@"CompletionEventSetWithLogError {0} {1}", ToString(), eventKey));
            CompletionEventSetWithParams(eventKey, ex, data);
        }

        /// <summary>
        /// Replaces any handle already stored for the key.
        /// </summary>
        protected void RegistrCompletionEvent(string eventKey, ManualResetEvent restEvent)
        {
            _services.Logger.Trace(string.Format(@"RegistrCompletionEvent {0} {1}", ToString(), eventKey));
            _registredEvents[eventKey] = restEvent;
        }

        /// <summary>
        /// Blocks the calling thread for up to timeout ms. If no handle is registered for the key,
        /// it returns at once and invokes nothing. Once signalled, it drains the key's queue and
        /// calls DoCompletionAction for each entry, so one wake can yield several callbacks. For
        /// example, an error and then a success queued before the wake produce two calls. A timeout
        /// throws instead, and the activities' catch blocks turn that into an error callback.
        /// </summary>
        protected virtual void DoCompletionOnEvent(string eventKey, Action<Exception, object> onComplete, int timeout= DEFAULT_ACTIVITY_TIMEOUT)
        {
            ManualResetEvent eventWaitHandle = null;
            if (!RegistredEventByKey(eventKey, out eventWaitHandle))
            {
                return;
            }

            if (eventWaitHandle.WaitOne(timeout))
            {
                int paramCount = 0;
                EventParams eventParams = null;

                while (TryDequeueEventParemets(eventKey, out eventParams))
                {
                    DoCompletionAction(eventParams.Ex, eventParams.Data, onComplete);
                    paramCount++;
                }
                _services?.Logger?.Trace($@"DoCompletionOnEvent() event key {eventKey} params count: {paramCount}");
            }
            else
            {
                throw new TimeoutException(GetType().ToString() + ": Activity timeout exception. Activity not responding.");
            }
        }

        /// <summary>
        /// Any exception is swallowed and reported as an empty queue, which ends the drain loop.
        /// This includes the NullReferenceException raised after Dispose clears _eventParameters.
        /// </summary>
        private bool TryDequeueEventParemets(string eventKey, out EventParams param)
        {
            lock (_syncRoot)
            {
                try
                {
                    Queue<EventParams> param_list = null;
                    if (_eventParameters.TryGetValue(eventKey, out param_list))
                    {
                        if (param_list.Count != 0)
                        {
                            param = param_list.Dequeue();
                            return true;
                        }
                    }
                }
                catch
                {
                }

                param = null;
                return false;
            }
        }
        private bool RegistredEventByKey(string eventKey, out ManualResetEvent registredEvent)
        {
            lock (_syncRoot)
            {
                return (_registredEvents.TryGetValue(eventKey, out registredEvent));
            }
        }

        #endregion
    }
}
