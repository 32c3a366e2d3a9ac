/*
 * Starts or stops recording of the conversation captured at construction, then waits for the
 * phone's recording-state event before completing. Execute registers a keyed ManualResetEvent and
 * then works under _syncRoot. It completes at once for a missing or finished conversation;
 * otherwise it stops the in-progress session or creates and starts a new one. Both the start and
 * stop branches subscribe to the state event before acting. The first state change reported by a
 * recording session unsubscribes the handler and completes with that session as the result.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Activities
{
    public class TurnRecordingActivity : ConversationActivityBase
    {
        #region constrants
        private const string RecordingStateChangedEventKey = "RecordingStateChangedEventKey";
        #endregion constrants

        #region constructors
        public TurnRecordingActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
        {
            _conversation = _services.AvPhone.ActiveConversation;
        }
        #endregion constructors

        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                if (!Disposed)
                {
                    // Removes the handler here in case no state event ever arrived to remove it.
                    _services.AvPhone.RecordingStateChangedEvent -= AvPhone_RecordingStateChangedEvent;
                    base.Dispose(disposing);
                }
            }
        }

        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // Converted outside the task, so a bad param throws to the caller. A null param
            // becomes false, which stops recording.
            var isOn = Convert.ToBoolean(param);
            return Task.Run(() =>
            {
                try
                {
                    RegistrCompletionEvent(RecordingStateChangedEventKey, new ManualResetEvent(false));

                    lock (_syncRoot)
                    {
                        if (_conversation == null || _conversation.State == ConversationState.Finished)
                        {
                            ComplitActivityOnConversationFinished();
                        }
                        else if (!isOn)
                        {
                            TurnOFF();
                        }
                        else
                        {
                            TurnON(_conversation);
                        }
                    }

                    DoCompletionOnEvent(RecordingStateChangedEventKey, onComplete, DEFAULT_ACTIVITY_TIMEOUT);
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex, param, onComplete);
                }
            });
        }

        private Model.IAvRecordingSession TurnON(Model.IAvConversation conversation)
        {
            // The recording manager is disposed when this block ends; only the session it created
            // is returned.
            using (var recordingManager = _services.AvPhone.RecordingManager)
            {
                // Subscribed before Start, so a state change raised during Start is observed.
                _services.AvPhone.RecordingStateChangedEvent += AvPhone_RecordingStateChangedEvent;
                var result = recordingManager.CreateSession(conversation);
                // A null session from CreateSession starts nothing, so no state event is raised to
                // signal the key.
                result?.Start();
                return result;
            }
        }

        private Model.IAvRecordingSession TurnOFF()
        {
            return StopSession(true);
        }

        private Model.IAvRecordingSession StopSession(bool subscription)
        {
            using (var recordingManager = _services.AvPhone.RecordingManager)
            {
                // An in-progress session (recording or paused) is preferred; a session only
                // created is stopped if none is running.
                var sessionInProgress = recordingManager.QuerySessions(RecordingSessionState.Recording).FirstOrDefault()
                    ?? recordingManager.QuerySessions(RecordingSessionState.Paused).FirstOrDefault();
                // Idle sessions are queried even when one is in progress; the next line prefers
                // the in-progress one. For example, with one Paused and one Idle session, the
                // Paused session is stopped.
                var sessionCreated = recordingManager.QuerySessions(RecordingSessionState.Idle).FirstOrDefault();
                var result = sessionInProgress ?? sessionCreated;
                // TurnOFF passes true, so the handler is attached before Stop can raise the state
                // event.
                if (subscription)
                {
                    _services.AvPhone.RecordingStateChangedEvent += AvPhone_RecordingStateChangedEvent;
                }

                result?.Stop();
                return result;
            }
        }

        private void AvPhone_RecordingStateChangedEvent(object sender, EventArgs e)
        {
            var ev = e as RecordingStateChangedEventArgs;
            // Any state change from a session completes the activity, not only Stopped, and the
            // recorder itself becomes the result.
            if (ev.Recorder is Model.IAvRecordingSession)
            {
                _services.AvPhone.RecordingStateChangedEvent -= AvPhone_RecordingStateChangedEvent;
                CompletionEventSetWithParams(RecordingStateChangedEventKey, null, ev.Recorder);
            }
        }

        protected override void DoComplitActivityOnConversationFinished()
        {
            _services.AvPhone.RecordingStateChangedEvent -= AvPhone_RecordingStateChangedEvent;
            // When there is no live conversation, the activity completes with a null result and no
            // error.
            CompletionEventSetWithParams(RecordingStateChangedEventKey, null, null);
        }
    }
}
