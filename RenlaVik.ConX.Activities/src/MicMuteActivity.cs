/*
 * Sets the microphone mute flag on the conversation captured at construction, then reports
 * completion with the original param as data.
 */
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using System;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public class MicMuteActivity : ActivityBase
    {

        public MicMuteActivity(WellKnownServices services) : base(services)
        {
            _conversation = services.AvPhone.ActiveConversation;
        }
       
        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                if (!Disposed)
                {
                    _conversation = null;
                    base.Dispose(disposing);
                }
            }
        }
        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // Converted on the caller's thread, so a value Convert.ToBoolean rejects throws from
            // Execute itself. Null converts to false, which unmutes.
            var mute = Convert.ToBoolean(param);
            return Task.Run(() =>
            {
                try
                {
                    lock(_syncRoot)
                    {
                        if (_conversation != null && _conversation.State != ConversationState.Finished)
                        {
                            _conversation.MicMute = mute;
                        }
                        // Called whether or not the mute was applied, so a finished or missing
                        // conversation still completes normally. The callback itself runs later
                        // through the dispatcher, outside this lock.
                        DoCompletionAction(null, param, onComplete);
                    }
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex, param, onComplete);
                }
            });
        }
    }
}
