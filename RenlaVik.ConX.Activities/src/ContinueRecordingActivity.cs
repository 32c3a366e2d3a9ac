/*
 * Starts an AV recording session and waits until the phone reports a recording session in the
 * Recording state, then passes that event's arguments to the completion callback. Execute runs on
 * a pool thread. It registers the wait key, then either starts the session or completes at once
 * when there is no live conversation, and then blocks in DoCompletionOnEvent. The
 * RecordingStateChangedEvent subscription is removed by the handler on success, by the
 * conversation-finished hook, and in the finally block.
 */
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public class ContinueRecordingActivity : ConversationActivityBase
    {
        const string ContinueRecordingStateChangedEventKey = "ContinueRecordingStateChangedEventKey";

        public ContinueRecordingActivity(WellKnownServices services, Action<Exception, object> onComplete = null)
            : base(services, onComplete)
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
            // A param that is not an IAvRecordingSession leaves this null; Start then throws, and
            // ErrorHandler reports the error with the original param.
            var session = param as IAvRecordingSession;
            return Task.Run(() =>
            {
                // Held here: the completion disposes the activity, possibly before the finally runs.
                var phone = _services.AvPhone;
                try
                {
                    RegistrCompletionEvent(ContinueRecordingStateChangedEventKey, new ManualResetEvent(false));

                    lock (_syncRoot)
                    {
                        IAvConversation conversation = _services?.AvPhone?.ActiveConversation;
                        if (conversation == null || conversation.State == ConversationState.Finished)
                        {
                            // Signals the key with a null exception and null data, so the callback
                            // receives (null, null) instead of waiting for the timeout.
                            ComplitActivityOnConversationFinished();
                        }
                        else
                        {
                            // Subscribed before Start, so a Recording state raised while Start
                            // runs still reaches the handler.
                            phone.RecordingStateChangedEvent += AvPhoneOnRecordingStateChangedEvent;
                            session.Start();
                        }
                    }

                    DoCompletionOnEvent(ContinueRecordingStateChangedEventKey, onComplete);
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex, param, onComplete);
                }
                finally
                {
                    phone.RecordingStateChangedEvent -= AvPhoneOnRecordingStateChangedEvent;
                }
            });
        }

        private void AvPhoneOnRecordingStateChangedEvent(object sender, EventArgs e)
        {
            var args = e as RecordingStateChangedEventArgs;
            // Other state changes are ignored and keep the subscription, so the wait continues
            // until Recording arrives or the timeout expires.
            if (args.Recorder is IAvRecordingSession && args.State == RecordingSessionState.Recording)
            {
                _services.AvPhone.RecordingStateChangedEvent -= AvPhoneOnRecordingStateChangedEvent;
                CompletionEventSetWithParams(ContinueRecordingStateChangedEventKey, null, e); 
            }
        }

        protected override void DoComplitActivityOnConversationFinished()
        {
            _services.AvPhone.RecordingStateChangedEvent -= AvPhoneOnRecordingStateChangedEvent;
            CompletionEventSetWithParams(ContinueRecordingStateChangedEventKey, null, null);
        }
    }
}
