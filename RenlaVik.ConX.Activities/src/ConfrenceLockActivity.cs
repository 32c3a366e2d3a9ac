/*
 * Locks or unlocks the conference in the active conversation on a worker task, then reports the
 * result through the completion-event queue in ActivityBase. Execute registers a handle for its
 * key. Under _syncRoot it either takes the finished-conversation path, or calls Lock or Unlock and
 * at once queues the parameter as the result. It then waits on the handle, so the callback is sent
 * through the dispatcher. Any exception, including a wait timeout, goes to ErrorHandler with the
 * original parameter as data.
 */
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public partial class ConfrenceLockActivity : ConversationActivityBase
    {        
        const string ConferenceLockChangedEventKey = "ConferenceLockChangedEventKey";

        public ConfrenceLockActivity(WellKnownServices services, Action<Exception, object> onComplete = null)
            : base(services, onComplete)
        {
            _conversation = _services.AvPhone.ActiveConversation;
        }

        /// <summary>
        /// The parameter is converted with Convert.ToBoolean: true locks and false unlocks. A null
        /// parameter converts to false.
        /// </summary>
        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // The conversion happens on the caller's thread before the task starts. A parameter
            // that Convert.ToBoolean rejects therefore throws from Execute itself and never
            // reaches the error callback.
            var lock_unlick = Convert.ToBoolean(param);
            return Task.Run(() =>
            {
                try
                {
                    // The handle is registered before the lock so that the completion set inside
                    // the lock can signal it.
                    RegistrCompletionEvent(ConferenceLockChangedEventKey, new ManualResetEvent(false));
                    lock (_syncRoot)
                    {
                        if (_conversation == null || _conversation.State == ConversationState.Finished)
                        {
                            ComplitActivityOnConversationFinished();
                        }
                        else
                        {
                            if (lock_unlick)
                            {
                                _conversation?.Conference.Lock();
                            }
                            else
                            {
                                _conversation?.Conference.Unlock();
                            }
                            // doing complition immediately
                            CompletionEventSetWithParams(ConferenceLockChangedEventKey, null, param);
                        }
                    }
                    // The result was queued before this wait, so the handle is already set and
                    // WaitOne returns at once. The parameter is then delivered as data with a null
                    // error.
                    DoCompletionOnEvent(ConferenceLockChangedEventKey, onComplete);
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex, param, onComplete);
                }
            });
        }

        protected override void DoComplitActivityOnConversationFinished()
        {
            CompletionEventSetWithParams(ConferenceLockChangedEventKey);
        }
    }
}
