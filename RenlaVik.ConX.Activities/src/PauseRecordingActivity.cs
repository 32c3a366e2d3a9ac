/*
 * Pauses a recording session and completes when the phone reports a session in the Paused state.
 * Inside the task, Execute subscribes to the phone's recording-state event and registers the
 * handle. Under _syncRoot it either takes the finished-conversation path or calls Pause on the
 * session, then waits for the handler or the finished path to queue a result. Each of those
 * removes the subscription before queuing, and the finally removes it again.
 */
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public class PauseRecordingActivity  : ConversationActivityBase
    {
        const string PauseRecordingStateChangedEventKey = "PauseRecordingStateChangedEventKey";

        public PauseRecordingActivity(WellKnownServices services, Action<Exception, object> onComplete = null) 
            : base(services,onComplete)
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
        /// <summary>
        /// The subscription sits inside the task before the try, so the finally always removes it,
        /// even after a timeout or an error.
        /// </summary>
        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // A parameter that is not an IAvRecordingSession gives null here. Pause then throws
            // inside the try, and the error callback receives the parameter.
            var session = param as IAvRecordingSession;
            return Task.Run(() =>
            {
                // Held here: the completion disposes the activity, possibly before the finally runs.
                var phone = _services.AvPhone;
                phone.RecordingStateChangedEvent += AvPhoneOnRecordingStateChangedEvent;
                try
                {
                    RegistrCompletionEvent(PauseRecordingStateChangedEventKey, new ManualResetEvent(false));
                    lock (_syncRoot)
                    {
                        // The conversation is looked up on each run, because this constructor does
                        // not set _conversation.
                        IAvConversation conversation = _services?.AvPhone?.ActiveConversation;
                        if (conversation == null || conversation.State == ConversationState.Finished)
                        {
                            ComplitActivityOnConversationFinished();
                        }
                        else
                        {
                            session.Pause();
                        }
                    }
                    
                    // Unless the handler sees a Paused state within 30000 ms, nothing is queued
                    // and the wait ends in the timeout error.
                    DoCompletionOnEvent(PauseRecordingStateChangedEventKey, onComplete);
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
            // Only the Paused state completes the wait; the handler removes itself so later pauses
            // do not queue extra results.
            if (args.Recorder is IAvRecordingSession && args.State == RecordingSessionState.Paused)
            {
                _services.AvPhone.RecordingStateChangedEvent -= AvPhoneOnRecordingStateChangedEvent;
                CompletionEventSetWithParams(PauseRecordingStateChangedEventKey, null, e);
            }
        }

        /// <summary>
        /// The finished path removes the subscription and queues null data with no error, so the
        /// caller sees success.
        /// </summary>
        protected override void DoComplitActivityOnConversationFinished()
        {
            _services.AvPhone.RecordingStateChangedEvent -= AvPhoneOnRecordingStateChangedEvent;
            CompletionEventSetWithParams(PauseRecordingStateChangedEventKey, null, null);
        }

    }
}
