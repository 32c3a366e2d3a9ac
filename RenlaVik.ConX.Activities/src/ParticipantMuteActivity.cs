/*
 * Mutes or unmutes one participant of the current active conversation, chosen by a
 * ParticipantMuteActivityParams, then reports completion with the original param.
 */
using RenlaVik.ConX.Model;
using System;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public class ParticipantMuteActivity : ActivityBase
    {
        public ParticipantMuteActivity(Infrastructure.WellKnownServices services) : base(services)
        { }

        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                if (!Disposed)
                {
                    base.Dispose(disposing);
                }
            }
        }
        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            var participantMuteActivityParams = param as ParticipantMuteActivityParams;
            return Task.Run(() =>
            {
                try
                {
                    lock (_syncRoot)
                    {
                        // Read when the task runs rather than captured in the constructor, so it
                        // reflects the call active at that moment.
                        IAvConversation conversation = _services?.AvPhone?.ActiveConversation;
                        if (conversation != null && conversation.State != ConversationState.Finished)
                        {
                            // A param of another type is null here, and reading Mute throws into
                            // ErrorHandler. This happens only while a conversation is live,
                            // because the check above skips this block otherwise.
                            if (participantMuteActivityParams.Mute)
                            {
                                participantMuteActivityParams?.Participant?.Mute();
                            }
                            else
                            {
                                participantMuteActivityParams?.Participant?.Unmute();
                            }
                        }
                        // Reached even when nothing changed, so the caller gets a success callback
                        // unless an exception occurred.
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
