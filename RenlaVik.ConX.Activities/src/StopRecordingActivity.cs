/*
 * Stops the recording session passed as the parameter, then waits for the phone to report it
 * stopped before completing. Execute subscribes to the phone's recording-state event, registers a
 * ManualResetEvent under a key, and issues Stop. It then blocks in DoCompletionOnEvent with
 * DEFAULT_ACTIVITY_TIMEOUT. The state handler or the conversation-finished path signals that key,
 * and each of them also detaches the handler that finally removes once more.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Activities
{
    public class StopRecordingActivity : ConversationActivityBase
    {
        #region constrants
        private const string StopRecordingStateChangedEventKey = "StopRecordingStateChangedEventKey";
        #endregion constrants

        #region constructors
        public StopRecordingActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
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
            var session = param as Model.IAvRecordingSession;
            return Task.Run(() =>
            {
                // Held here: the completion disposes the activity, possibly before the finally runs.
                var phone = _services.AvPhone;
                phone.RecordingStateChangedEvent += AvPhone_RecordingStateChangedEvent;
                try
                {
                    // Registered before Stop is issued, so the key already exists when the stopped
                    // notification tries to signal it.
                    RegistrCompletionEvent(StopRecordingStateChangedEventKey, new ManualResetEvent(false));

                    lock (_syncRoot)
                    {
                        var conversation = _services?.AvPhone?.ActiveConversation;
                        if (conversation == null || conversation.State == ConversationState.Finished)
                        {
                            ComplitActivityOnConversationFinished();
                        }
                        else
                        {
                            // A session that is not active is left alone, and no Stop is issued
                            // here.
                            if (session.IsActive)
                            {
                                session.Stop();
                            }
                        }
                    }
                    DoCompletionOnEvent(StopRecordingStateChangedEventKey, onComplete, DEFAULT_ACTIVITY_TIMEOUT);
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex, param, onComplete);
                }
                finally
                {
                    phone.RecordingStateChangedEvent -= AvPhone_RecordingStateChangedEvent;
                }
            });
        }

        private void AvPhone_RecordingStateChangedEvent(object sender, EventArgs e)
        {
            var ev = e as RecordingStateChangedEventArgs;
            // Only a Stopped state from a recording session completes the activity. Other
            // transitions are ignored and keep the subscription in place.
            if (ev.Recorder is Model.IAvRecordingSession && ev.State == RecordingSessionState.Stopped)
            {
                _services.AvPhone.RecordingStateChangedEvent -= AvPhone_RecordingStateChangedEvent;

                // The event args themselves become the completion result.
                CompletionEventSetWithParams(StopRecordingStateChangedEventKey, null, e);
            }
        }

        protected override void DoComplitActivityOnConversationFinished()
        {
            _services.AvPhone.RecordingStateChangedEvent -= AvPhone_RecordingStateChangedEvent;
            // When the conversation is missing or finished, the activity completes with a null
            // result and no error.
            CompletionEventSetWithParams(StopRecordingStateChangedEventKey, null, null);
        }
    }
}
