/*
 * Sends a string parameter as a text message into the phone's currently active conversation on a
 * pool thread. It then reports completion through the base class, and any exception goes to
 * ErrorHandler instead.
 */
using System;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Activities
{
    public class SendTextMessageActivity : ActivityBase
    {
        #region constructors
        public SendTextMessageActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
        {
        }
        #endregion constructors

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
            // A parameter that is not a string becomes null here. Sending is then skipped, but the
            // activity still completes normally with the original param.
            var stringParam = param as string;
            return Task.Run(() =>
            {
                try
                {
                    lock (_syncRoot)
                    {
                        // The conversation is looked up when the task runs, not at construction,
                        // so whichever conversation is active at that moment receives the message.
                        // A missing or finished conversation is skipped without error.
                        var conversation = _services?.AvPhone?.ActiveConversation;
                        if (stringParam != null && conversation != null && conversation.State != ConversationState.Finished)
                        {
                            conversation.SendMsg(param as string);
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
