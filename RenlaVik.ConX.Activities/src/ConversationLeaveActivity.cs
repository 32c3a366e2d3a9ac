/*
 * Ends a call, by leaving it or rejecting it as busy, and completes once the call reaches the
 * Finished state. Execute subscribes to state changes before acting, and the handler then
 * unsubscribes, runs the completion and, if asked, publishes a conversation-finished event. A call
 * that is missing or already finished takes the same path at once through a synthetic Finished
 * event.
 */
using System;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Activities
{
    public class ConversationLeaveActivity : ActivityBase
    {
        public ConversationLeaveActivity(WellKnownServices services, IAvConversation conversation = null, bool publishingFinishedState = false, Action<Exception, object> onComplete = null)
            : base(services, onComplete)
        {
            // With none given, the phone's active call is left, unless it is the call still ringing
            // (the one being answered).
            var active = services.AvPhone.ActiveConversation;
            _conversation = conversation ?? (active?.State == ConversationState.AcceptPending ? null : active);
            // When true, the Finished handler also publishes the shared ConversationFinishedState
            // event after completing.
            _isPublishingFinishedStateRequired = publishingFinishedState;
        }

        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                if (!Disposed)
                {
                    if (_conversation != null)
                    {
                        _conversation.StateChangedEvent -= _conversation_StateChangedEvent;
                    }
                    _conversation = null;
                    base.Dispose(disposing);
                }
            }
        }

        public override Task Execute(object param = null, Action<Exception, object> onComplete = null)
        {
            // Only a boxed true selects Reject; null, false or any non-bool parameter means Leave.
            var useReject = param as bool?;

            return Task.Run(() =>
            {
                try
                {
                    lock (_syncRoot)
                    {
                        // With nothing to end, the handler is called directly with a made-up
                        // Finished state, so completion and publishing still happen as for a real
                        // hang-up.
                        if (_conversation == null || _conversation.State == ConversationState.Finished)
                        {
                            _conversation_StateChangedEvent(this, new ConversationStateChangedEventArgs() { State = ConversationState.Finished });
                        }
                        else
                        {
                            // Subscribing before Reject or Leave keeps a Finished state raised
                            // during them from being missed; the lock keeps Dispose from clearing
                            // the conversation in between.
                            _conversation.StateChangedEvent += _conversation_StateChangedEvent;

                            if (useReject == true)
                            {
                                _conversation.Reject(ConversationStatusCode.BusyHere);
                            }
                            else
                            {
                                _conversation.Leave();
                            }
                        }
                    }
                }

                catch (Exception ex)
                {
                    ErrorHandler(ex, _conversation, onComplete);
                }
            });
        }

        private void _conversation_StateChangedEvent(object sender, EventArgs e)
        {
            var args = e as ConversationStateChangedEventArgs;

            if (args.State == ConversationState.Finished)
            {
                // Null on the synthetic path with no conversation, or after Dispose.
                if (_conversation != null)
                {
                    // Unsubscribing before completing keeps a repeated Finished event from running
                    // the completion twice.
                    _conversation.StateChangedEvent -= _conversation_StateChangedEvent;
                }

                // Called with no arguments; the onComplete passed to Execute is used only by
                // ErrorHandler.
                DoCompletionAction();

                if (_isPublishingFinishedStateRequired)
                {
                    RenlaVik.ConX.Infrastructure.Events.ConversationFinishedState.PublishEvent(null);
                }
            }
        }

        private readonly bool _isPublishingFinishedStateRequired;
    }

}
