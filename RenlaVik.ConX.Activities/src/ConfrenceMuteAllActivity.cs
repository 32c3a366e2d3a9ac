/*
 * Mutes or unmutes every participant of the conference in the active conversation on a worker
 * task. It follows the same steps as the lock activity. It registers the handle, acts under
 * _syncRoot, queues the parameter as the immediate result, then waits so the callback is
 * dispatched. Exceptions go to ErrorHandler with the parameter as data.
 */
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public partial class ConfrenceMuteAllActivity : ConversationActivityBase
    {
        /// <summary>
        /// This is an instance field, not a constant. The constructor sets it, and every instance
        /// uses the same key string.
        /// </summary>
        String MuteAllChangedEventKey;

        public ConfrenceMuteAllActivity(WellKnownServices services, Action<Exception, object> onComplete = null) 
            : base(services, onComplete)
        {
            MuteAllChangedEventKey = "MuteAllChangedEventKey";
            _conversation = _services.AvPhone.ActiveConversation;
        }

        /// <summary>
        /// The parameter goes through Convert.ToBoolean; null gives false and so unmutes everyone.
        /// </summary>
        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // The conversion happens outside the task, so a parameter that Convert.ToBoolean
            // rejects throws from Execute directly.
            bool mute = Convert.ToBoolean(param);
            return Task.Run(() =>
            {
                try
                {
                    RegistrCompletionEvent(MuteAllChangedEventKey, new ManualResetEvent(false));
                    lock (_syncRoot)
                    {
                        if (_conversation == null || _conversation.State == ConversationState.Finished)
                        {
                            ComplitActivityOnConversationFinished();
                        }
                        else
                        {
                            _conversation.Conference.MuteAll(mute);
                            // doing complition immediately
                            CompletionEventSetWithParams(MuteAllChangedEventKey, null, param);
                        }  
                    }
                    // The result queued above has already set the handle. This call therefore
                    // returns without blocking and delivers exactly that one result.
                    DoCompletionOnEvent(MuteAllChangedEventKey, onComplete);
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex, param, onComplete);
                }
            });
        }

        protected override void DoComplitActivityOnConversationFinished()
        {
            CompletionEventSetWithParams(MuteAllChangedEventKey);
        }
    }
}
