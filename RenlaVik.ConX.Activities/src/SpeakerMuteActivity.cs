/*
 * Sets the speaker mute flag of the conversation that was active when the activity was
 * constructed. The work runs on a pool thread under the shared lock, and completion or errors are
 * reported through the base class.
 */
using System;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Activities
{
    public class SpeakerMuteActivity : ActivityBase
    {
        #region constructors
        public SpeakerMuteActivity(WellKnownServices services) :
            base(services, null)
        {
            // Captured once; if another conversation becomes active later, this activity still
            // targets this one.
            _conversation = services.AvPhone.ActiveConversation;
        }
        #endregion constructors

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
            // Converted before the task starts, so an unconvertible param throws on the caller's
            // thread rather than reaching ErrorHandler. A null param converts to false, which
            // unmutes.
            var mute = Convert.ToBoolean(param);
            return Task.Run(() =>
            {
                try
                {
                    lock (_syncRoot)
                    {
                        if (_conversation != null && _conversation.State != ConversationState.Finished)
                        {
                            _conversation.SpeakerMute = mute;
                        }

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
