/*
 * Switches outgoing video on or off in the active conversation and completes with the resulting
 * video state. The conversation is captured once, at construction. On a worker task, Execute
 * registers a completion event under a fixed key. It then either completes at once when the
 * conversation is missing or finished, or subscribes to outgoing video changes and requests the
 * new mode. The change handler completes with HasVideo, and the conversation-finished path
 * completes with false. DoCompletionOnEvent waits on the key and delivers the result to
 * onComplete.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Activities
{
    public class VideoControlActivity : ConversationActivityBase
    {
        public VideoControlActivity(WellKnownServices services, Action<Exception, object> onComplete = null)
            : base(services, onComplete)
        {
            // Fixed at construction, so a conversation that becomes active later is not controlled
            // by this instance.
            _conversation = services.AvPhone.ActiveConversation;
        }

        protected override void Dispose(bool disposing)
        {
            lock ( _syncRoot )
            {
                if ( !Disposed )
                {
                    _conversation = null;
                    base.Dispose(disposing);
                }
            }
        }

        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // True means de-escalate, so SetVideoMode receives false and video is switched off. A
            // null param converts to false, which turns video on. A param that cannot be converted
            // throws here, from Execute itself, before the task starts.
            bool isDeescalation = Convert.ToBoolean(param);

            return Task.Run(() =>
            {
                try
                {
                    // Registered before any subscription, so a completion raised right away
                    // already finds its key.
                    RegistrCompletionEvent(OutVideoStateChangedEventKey, new ManualResetEvent(false));

                    lock ( _syncRoot )
                    {
                        // Checked under _syncRoot, the lock Dispose also takes, so _conversation
                        // cannot be cleared between this test and its use.
                        if ( ( _conversation == null ) || ( _conversation.State == ConversationState.Finished ) )
                        {
                            ComplitActivityOnConversationFinished();
                        }
                        else
                        {
                            // Subscribing before SetVideoMode ensures that a change raised during
                            // the call is not missed.
                            _conversation.OutVideoStateChangedEvent += _conversation_OutVideoStateChangedEvent;
                            _conversation.SetVideoMode(!isDeescalation, true);
                        }
                    }

                    // Blocks this worker for at most DEFAULT_ACTIVITY_TIMEOUT, that is 30 seconds,
                    // waiting for the video state result.
                    DoCompletionOnEvent(OutVideoStateChangedEventKey, onComplete, DEFAULT_ACTIVITY_TIMEOUT);
                }
                catch ( Exception x )
                {
                    // Exceptions inside the task, such as from SetVideoMode, are passed with
                    // onComplete to ErrorHandler instead of faulting the task.
                    ErrorHandler(x, null, onComplete);
                }

            });
        }

        private void _conversation_OutVideoStateChangedEvent(object sender, EventArgs e)
        {
            // Unsubscribing first means only the first video change completes the activity.
            _conversation.OutVideoStateChangedEvent -= _conversation_OutVideoStateChangedEvent;

            var conversationVideoStateChangedEventArgs = e as ConversationVideoStateChangedEventArgs;
            CompletionEventSetWithParams(OutVideoStateChangedEventKey, null, conversationVideoStateChangedEventArgs.HasVideo);
        }

        /// <summary>
        /// Unsubscribes in case no video change arrived, then completes under the same key with
        /// false, meaning no video.
        /// </summary>
        protected override void DoComplitActivityOnConversationFinished()
        {
            if ( _conversation != null )
            {
                _conversation.OutVideoStateChangedEvent -= _conversation_OutVideoStateChangedEvent;
            }
            CompletionEventSetWithParams(OutVideoStateChangedEventKey, null, false);
        }

        private const string OutVideoStateChangedEventKey = "OutVideoStateChangedEventKey";
    }
}
