/*
 * Drives a recording toolbar for one IAvRecordingSession. Its three commands publish pause,
 * continue and stop requests that carry the session. The toolbar's visible state changes only when
 * a RecordingStateChanged event arrives and is sent through a state-to-handler map. Completion
 * notifications for those requests act only when they carry an exception, and then show a warning
 * dialog. A one-second System.Timers.Timer counts elapsed seconds into RecordingDuration; it is
 * halted on pause, restarted on continue and destroyed on stop. Activate must run before the
 * commands are used, since it sets the session, subscribes the handlers and starts the timer.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Timers;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    [Export("RecordingToolbarViewModel", typeof(INavigationAware))]
    public class RecordingToolbarViewModel: ObservableObject, IEventSubscriber
    {
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        #region Props

        /// <summary>
        /// Custom TimeSpan format with escaped colons, so 3725 seconds gives "01:02:05". Only the
        /// hours component is printed and the day part is not shown, so 90000 seconds prints
        /// "01:00:00".
        /// </summary>
        private const string TimeFormat = @"{0:hh\:mm\:ss}";
        /// <summary>
        /// The start values match a running recording, with pause shown and continue hidden;
        /// Initialize sets the same pair again.
        /// </summary>
        private bool _isContinueRecordingVisible = false;
        private bool _isPauseRecordingVisible = true;

        public bool IsContinueRecordingVisible
        {
            get { return _isContinueRecordingVisible; }
            set { SetProperty(ref _isContinueRecordingVisible, value); }
        }

        public bool IsPauseRecordingVisible
        {
            get { return _isPauseRecordingVisible; }
            set { SetProperty(ref _isPauseRecordingVisible, value); }
        }

        private bool _isActive;

        /// <summary>
        /// Copied from the session in Initialize and set to false on stop or in Cleanup; pause and
        /// continue do not change it.
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set { SetProperty(ref _isActive, value); }
        }
        #endregion

        #region Recording Timer

        /// <summary>
        /// Created by InitRecordingTimer and set to null by DestroyRecordingTimer. Null means there
        /// is no timer, so the pause and continue handlers check it before use.
        /// </summary>
        private Timer _recordingTimer;

        /// <summary>
        /// Counted up by timer ticks. It is reset to zero only when a new timer is created, so it
        /// keeps its value across pause and continue.
        /// </summary>
        private int _recordingTimeInSeconds;

        private string _recordingDuration = string.Empty;

        public string RecordingDuration
        {
            get { return _recordingDuration; }
            set { SetProperty(ref _recordingDuration, value); }
        }

        /// <summary>
        /// Set by Activate and sent as the payload of every request the commands publish; Cleanup
        /// does not clear it.
        /// </summary>
        private IAvRecordingSession _session;

        #endregion

        #region Commands

        public DelegateCommand ContinueRecordingCommand { get; }

        public DelegateCommand PauseRecordingCommand { get; }

        public DelegateCommand StopRecordingCommand { get; }

        #endregion

        /// <summary>
        /// Maps a state reported by RecordingStateChanged to the handler that updates the toolbar
        /// for it.
        /// </summary>
        private IDictionary<RecordingSessionState, Action> _recordingSessionStateMap;

        public RecordingToolbarViewModel()
        {
            ContinueRecordingCommand = new DelegateCommand(OnCommand_ContinueRecording);
            PauseRecordingCommand = new DelegateCommand(OnCommand_PauseRecording);
            StopRecordingCommand = new DelegateCommand(OnCommand_StopRecording);

            // Only Paused, Recording and Stopped have keys. Any other RecordingSessionState reaching
            // the state handler throws KeyNotFoundException.
            _recordingSessionStateMap = new Dictionary<RecordingSessionState, Action>
            {
                { RecordingSessionState.Paused, OnEventRecordingPaused },
                { RecordingSessionState.Recording, OnEventRecordingContinue },
                { RecordingSessionState.Stopped, OnEventRecordingStopped }
            };
        }

        #region Dispose impl

        ~RecordingToolbarViewModel()
        {
            Dispose(false);
        }
        #endregion

        /// <summary>
        /// Runs Cleanup whatever the value of disposing, so a call from the finalizer also destroys
        /// the timer and unsubscribes. The Disposed flag makes any later call return at once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }

            Cleanup();

            Disposed = true;
        }

        #region Life-Cycle routines

        #region IEventSubscriber Impl


        /// <summary>
        /// All handlers run on the publishing thread. StopRecording requests published elsewhere
        /// are handled here too, so other code can stop the recording through this toolbar.
        /// </summary>
        public void SubscribeSelf()
        {
            EventBase<RecordingStateChanged, object>.SubscribeTo(OnEvent_RecordingSessionStateChanged, ThreadOption.PublisherThread);
            ActivityRequestBase<PauseRecordingComplite, ICompliteParams>.SubscribeTo(OnActivity_PauseRecordingComplite, ThreadOption.PublisherThread);
            ActivityRequestBase<ContinueRecordingComplite, ICompliteParams>.SubscribeTo(OnActivity_ContinueRecordingComplite, ThreadOption.PublisherThread);
            ActivityRequestBase<StopRecordingComplite, ICompliteParams>.SubscribeTo(OnActivity_StopRecordingComplite, ThreadOption.PublisherThread);

            RequestBase<StopRecording, bool>.SubscribeTo(OnRequest_StopRecording, ThreadOption.PublisherThread);
        }

        public void UnsubscribeSelf()
        {
            EventBase<RecordingStateChanged, object>.UnsubscribeFrom(OnEvent_RecordingSessionStateChanged);
            ActivityRequestBase<PauseRecordingComplite, ICompliteParams>.UnsubscribeFrom(OnActivity_PauseRecordingComplite);
            ActivityRequestBase<ContinueRecordingComplite, ICompliteParams>.UnsubscribeFrom(OnActivity_ContinueRecordingComplite);
            ActivityRequestBase<StopRecordingComplite, ICompliteParams>.UnsubscribeFrom(OnActivity_StopRecordingComplite);

            RequestBase<StopRecording, bool>.UnsubscribeFrom(OnRequest_StopRecording);
        }

        #endregion

        public void Activate(IAvRecordingSession session)
        {
            Initialize(session);
        }

        /// <summary>
        /// Unsubscribing first keeps a second Activate from adding each handler twice. Visibility
        /// and duration are reset to the start state. If a timer already exists, it is kept with
        /// its count, because InitRecordingTimer acts only when the field is null.
        /// </summary>
        private void Initialize(IAvRecordingSession session)
        {
            UnsubscribeSelf();
            SubscribeSelf();
            _session = session;
            IsActive = _session.IsActive;
            IsContinueRecordingVisible = false;
            IsPauseRecordingVisible = true;
            RecordingDuration = string.Format(TimeFormat, TimeSpan.FromSeconds(0));
            InitRecordingTimer();
        }

        /// <summary>
        /// Leaves _session set; a later Activate replaces it.
        /// </summary>
        public void Cleanup()
        {
            IsActive = false;
            DestroyRecordingTimer();
            UnsubscribeSelf();
        }

        #endregion

        #region UI Reactons

        /// <summary>
        /// The command handlers change no toolbar state themselves; the toolbar follows only the
        /// RecordingStateChanged event published by the recording side.
        /// </summary>
        private void OnCommand_ContinueRecording()
        {
            ActivityRequestBase<ContinueRecordingRequest, object>.PublishRequest(_session);
        }

        private void OnCommand_PauseRecording()
        {
            ActivityRequestBase<PauseRecordingRequest, object>.PublishRequest(_session);
        }

        private void OnCommand_StopRecording()
        {
            ActivityRequestBase<StopRecordingRequest, object>.PublishRequest(_session);
        }

        #endregion

        #region Activity notification routines

        /// <summary>
        /// A failed pause request is shown as a warning with the exception message. Success needs
        /// no action here, since the state event updates the toolbar.
        /// </summary>
        private void OnActivity_PauseRecordingComplite(ICompliteParams e)
        {
            var exception = e.Exception;
            if (exception != null)
            {
                RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest(new WarningDialogOptionsEx(exception.Message, null, true));
            }
        }

        private void OnActivity_ContinueRecordingComplite(ICompliteParams e)
        {
            var exception = e.Exception;
            if (exception != null)
            {
                RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest(new WarningDialogOptionsEx(exception.Message, null, true));
            }
        }

        private void OnActivity_StopRecordingComplite(ICompliteParams e)
        {
            var exception = e.Exception;
            if (exception != null)
            {
                RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest(new WarningDialogOptionsEx(exception.Message, null, true));
            }
        }

        /// <summary>
        /// The bool payload is ignored; the request becomes the same StopRecordingRequest that the
        /// stop button publishes.
        /// </summary>
        private void OnRequest_StopRecording(bool obj)
        {
            ActivityRequestBase<StopRecordingRequest, object>.PublishRequest(_session);
        }
        #endregion

        #region Timer init / destroy

        /// <summary>
        /// The Elapsed handler is attached before Start, so the first tick already updates the
        /// duration. No SynchronizingObject is set, so Elapsed runs on a thread-pool thread.
        /// </summary>
        private void InitRecordingTimer()
        {
            if (_recordingTimer == null)
            {
                _recordingTimeInSeconds = 0;

                _recordingTimer = new Timer();
                _recordingTimer.Elapsed += CallTimerElapsed;
                _recordingTimer.Interval = 1000d;
                _recordingTimer.Start();
            }
        }

        /// <summary>
        /// Setting the field to null lets a later InitRecordingTimer build a fresh timer and reset
        /// the count to zero. With no timer present, this does nothing.
        /// </summary>
        private void DestroyRecordingTimer()
        {
            if (_recordingTimer != null)
            {
                _recordingTimer.Elapsed -= CallTimerElapsed;
                _recordingTimer.Stop();
                _recordingTimer.Dispose();
                _recordingTimer = null;
            }
        }
        #endregion

        #region Session event handlers

        /// <summary>
        /// Events from any recorder that implements IAvRecordingSession are handled, not only those
        /// from the session given to Activate; events from other recorders are ignored.
        /// </summary>
        private void OnEvent_RecordingSessionStateChanged(object o)
        {
            var args = o as RecordingStateChangedEventArgs;
            if (!(args.Recorder is IAvRecordingSession))
            {
                return;
            }

            _recordingSessionStateMap[args.State]();
        }

        /// <summary>
        /// Stopping the timer without destroying it keeps _recordingTimeInSeconds, so after
        /// continue the count goes on from where it paused.
        /// </summary>
        private void OnEventRecordingPaused()
        {
            IsContinueRecordingVisible = true;
            IsPauseRecordingVisible = false;
            if (_recordingTimer != null) _recordingTimer.Stop();
        }

        private void OnEventRecordingContinue()
        {
            IsContinueRecordingVisible = false;
            IsPauseRecordingVisible = true;
            if (_recordingTimer != null) _recordingTimer.Start();
        }

        /// <summary>
        /// Both buttons are hidden and the timer is destroyed. The duration text keeps its last
        /// value until Initialize resets it.
        /// </summary>
        private void OnEventRecordingStopped()
        {
            IsActive = false;
            IsContinueRecordingVisible = false;
            IsPauseRecordingVisible = false;
            DestroyRecordingTimer();
        }

        /// <summary>
        /// The pre-increment makes the first tick show 00:00:01 and the second 00:00:02.
        /// </summary>
        private void CallTimerElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            RecordingDuration = string.Format(TimeFormat, TimeSpan.FromSeconds(++_recordingTimeInSeconds));
        }
        #endregion
    }
}
