/*
 * Drives the REC, Pause and Continue buttons of a recording toolbar from three sources: its own
 * commands, a completion response for the turn-recording activity, and model events about
 * recording session state. The REC command disables the buttons and publishes a
 * TurnRecordingRequest. OnResponse_TurnRecordingComplite then re-enables REC and either shows an
 * error dialog or keeps the returned session and hands it to the recording toolbar view model.
 * Pause and Continue publish requests carrying that stored session and switch the buttons at once,
 * while RecordingStateChanged events later set the same flags through a state-to-action map. Bus
 * handlers are registered only when Initialize or SubscribeSelf runs, and CleanUp or disposal
 * removes them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Config;
using Microsoft.Practices.ServiceLocation;
using Prism.Commands;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    [Export("TurnRecordingViewModel", typeof(INavigationAware))]
    public class TurnRecordingViewModel : ObservableObject, IEventSubscriber
    {
        #region Con&Des

        public TurnRecordingViewModel()
        {
            TurnRecordingCommand = new DelegateCommand<object>(OnCommand_TurnRecording);
            ContinueRecordingCommand = new DelegateCommand(OnCommand_ContinueRecording);
            PauseRecordingCommand = new DelegateCommand(OnCommand_PauseRecording);

            // Only these four states are mapped; any other state reaching the indexer throws
            // KeyNotFoundException. Idle only re-enables REC, while Stopped resets the whole
            // toolbar.
            _recordingStateAction = new Dictionary<RecordingSessionState, Action>
            {
                {RecordingSessionState.Idle, () => IsRecordingButtonEnabled = true},
                {RecordingSessionState.Recording, RecordingContinue},
                {RecordingSessionState.Paused, RecordingPaused},
                {RecordingSessionState.Stopped, RecordingStopped}
            };
        }

        ~TurnRecordingViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// The disposing flag is ignored, so the finalizer path also runs CleanUp and unsubscribes
        /// from the event and request channels; the Disposed flag turns a second call into a no-op.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                CleanUp();
                Disposed = true;
            }
        }

        #endregion

        #region Props

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        [Import("GlobalConfigService")]
        public IGlobalConfigService Config { get; set; }

        private bool _isRecordingOn;

        public bool IsRecordingOn
        {
            get { return _isRecordingOn; }
            set { SetProperty(ref _isRecordingOn, value); }
        }

        private bool _isRecordingEnabled;

        public bool IsRecordingEnabled
        {
            get { return _isRecordingEnabled; }
            set { SetProperty(ref _isRecordingEnabled, value); }
        }

        private bool _isRecordingButtonEnabled = true;

        public bool IsRecordingButtonEnabled
        {
            get { return _isRecordingButtonEnabled; }
            set { SetProperty(ref _isRecordingButtonEnabled, value); }
        }
        private bool _isPauseButtonVisible = true;

        public bool IsPauseButtonVisible
        {
            get { return _isPauseButtonVisible; }
            set { SetProperty(ref _isPauseButtonVisible, value); }
        }
        private bool _isContinueButtonVisible = true;

        public bool IsContinueButtonVisible
        {
            get { return _isContinueButtonVisible; }
            set { SetProperty(ref _isContinueButtonVisible, value); }
        }

        private bool _isPauseButtonEnabled;

        public bool IsPauseButtonEnabled
        {
            get { return _isPauseButtonEnabled; }
            set { SetProperty(ref _isPauseButtonEnabled, value); }
        }
        private bool _isContinueButtonEnabled;

        public bool IsContinueButtonEnabled
        {
            get { return _isContinueButtonEnabled; }
            set { SetProperty(ref _isContinueButtonEnabled, value); }
        }



        #endregion

        #region Subscription
        public virtual void SubscribeSelf()
        {
            //Model events
            RenlaVik.ConX.Infrastructure.Events.RecordingStateChanged.SubscribeTo(OnEvent_RecordingSessionStateChanged);
            //Conversation Requests
            RenlaVik.ConX.Infrastructure.Requests.EnableRecording.SubscribeTo(OnRequest_EnableRecording);
            //Activity responses
            RenlaVik.ConX.Infrastructure.Activity.TurnRecordingComplite.SubscribeTo(OnResponse_TurnRecordingComplite);
        }

        public virtual void UnsubscribeSelf()
        {
            //Model events
            RenlaVik.ConX.Infrastructure.Events.RecordingStateChanged.UnsubscribeFrom(OnEvent_RecordingSessionStateChanged);
            //Conversation Requests
            RenlaVik.ConX.Infrastructure.Requests.EnableRecording.UnsubscribeFrom(OnRequest_EnableRecording);
            //Activity responses
            RenlaVik.ConX.Infrastructure.Activity.TurnRecordingComplite.UnsubscribeFrom(OnResponse_TurnRecordingComplite);
        }

        #endregion

        #region Init/Clean&UI

        public void Initialize()
        {
            // Unsubscribing before subscribing keeps a repeated Initialize from registering each
            // handler twice.
            CleanUp();
            SubscribeSelf();
            IsRecordingEnabled = true;
            IsRecordingOn = false;
            // Pause and Continue both start hidden; they appear only after a Paused or Recording
            // state event or one of their commands.
            IsPauseButtonVisible = false;
            IsContinueButtonVisible = false;

        }

        public void CleanUp()
        {
            UnsubscribeSelf();
        }


        public DelegateCommand<object> TurnRecordingCommand { get; }
        public DelegateCommand ContinueRecordingCommand { get; }
        public DelegateCommand PauseRecordingCommand { get; }

        private void OnCommand_TurnRecording(object isOn)
        {
            // All three buttons stay disabled until the completion response or a state event
            // re-enables them, so a second request cannot be sent while one is pending.
            IsRecordingButtonEnabled = false;
            IsPauseButtonEnabled = false;
            IsContinueButtonEnabled = false;
            // Convert.ToBoolean turns the command parameter into the requested on/off value; a
            // null parameter becomes false and the string "True" becomes true.
            ActivityRequestBase<TurnRecordingRequest, object>.PublishRequest(Convert.ToBoolean(isOn));
        }

        private void OnCommand_ContinueRecording()
        {
            // The session is the one stored by the last successful completion response and is null
            // before any such response. Visibility is switched here without waiting for the
            // model's Recording event, which applies the same settings again.
            ActivityRequestBase<ContinueRecordingRequest, object>.PublishRequest(_session);
            IsContinueButtonVisible = false;
            IsPauseButtonVisible = true;
            IsPauseButtonEnabled = true;
        }

        private void OnCommand_PauseRecording()
        {
            // Mirrors continue: the pause request goes out with the stored session, then Continue
            // replaces Pause at once.
            ActivityRequestBase<PauseRecordingRequest, object>.PublishRequest(_session);
            IsPauseButtonVisible = false;
            IsContinueButtonVisible = true;
            IsContinueButtonEnabled = true;
        }

        private void OnResponse_TurnRecordingComplite(ICompliteParams e)
        {
            // REC is re-enabled on every completion, success or failure, undoing the lock set by
            // OnCommand_TurnRecording.
            IsRecordingButtonEnabled = true;
            var exeption = e.Exception;
            if (exeption != null)
            {
                // A failed turn resets the toolbar to the stopped layout before any dialog is
                // shown.
                RecordingStopped();
                var comException = exeption as COMException;
                // Only this one COM error code selects the warning about missing free space; any
                // other exception, COM or not, falls through to the dialog that names the
                // recording storage root and asks for a new path.
                if (comException != null && comException.ErrorCode == -2147220991)
                {
                    RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest(
                    new WarningDialogOptionsEx(Resources.Recording_StoppedNoFreeSpace_Error, null)
                    );
                }
                else
                {
                    string text = $"{Resources.CannotFindPath_Text}:\n{WellKnownServices.AvPhone.RecordingManager.StorageRoot}\n{Resources.RecordingChooseANewPath_Text}.";
                    RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest(new StartRecordingErrorDialogOptionsEx(text, null));
                }
            }
            else
            {
                // A result that is not an IAvRecordingSession leaves _session null, and the
                // null-conditional then makes IsRecordingOn false.
                _session = e.Data as IAvRecordingSession;
                IsRecordingOn = (_session?.IsActive) ?? false;
                // The toolbar view model is resolved by its export name and activated with the
                // session only while it is active; if the lookup yields anything other than a
                // RecordingToolbarViewModel, the cast gives null and Activate is skipped.
                if (IsRecordingOn)
                {
                    (ServiceLocator.Current.GetInstance<INavigationAware>("RecordingToolbarViewModel") as RecordingToolbarViewModel)
                        ?.Activate(_session);
                }
            }
        }

        #endregion

        #region Recording Control

        /// <summary>
        /// Passed to pause and continue requests; only OnResponse_TurnRecordingComplite assigns it,
        /// so RecordingStopped leaves it in place.
        /// </summary>
        IAvRecordingSession _session;

        private readonly IDictionary<RecordingSessionState, Action> _recordingStateAction;

        private void RecordingPaused()
        {
            IsRecordingButtonEnabled = true;
            IsContinueButtonVisible = true;
            IsContinueButtonEnabled = true;
            IsPauseButtonVisible = false;
        }

        private void RecordingContinue()
        {
            // During a Recording event REC is enabled only if IsRecordingOn is already true; when
            // the event arrives before the completion response, REC stays disabled until that
            // response re-enables it.
            IsRecordingButtonEnabled = IsRecordingOn;
            IsContinueButtonVisible = false;
            IsPauseButtonVisible = true;
            IsPauseButtonEnabled = true;
        }

        private void RecordingStopped()
        {
            // Stopped clears IsRecordingOn and hides both Pause and Continue, the same layout
            // Initialize sets up, with REC enabled.
            IsRecordingOn = false;
            IsRecordingButtonEnabled = true;
            IsContinueButtonVisible = false;
            IsPauseButtonVisible = false;
        }

        #endregion

        #region Events&Requests
        //Model event handler for Recording service
        private void OnEvent_RecordingSessionStateChanged(object o)
        {
            var args = o as RecordingStateChangedEventArgs;
            //check is event from "our" recorder(may be 3-d party recorders)
            if (!(args.Recorder is IAvRecordingSession))
            {
                return;
            }
            // The state selects its handler from _recordingStateAction; for example a Paused event
            // runs RecordingPaused, which shows and enables Continue and hides Pause.
            _recordingStateAction[args.State].Invoke();
        }

        //Enable or disable button REC
        private void OnRequest_EnableRecording(bool enabled)
        {
            // Written directly from elsewhere in the conversation, so it overrides whatever REC
            // state the completion response or a state event left.
            IsRecordingButtonEnabled = enabled;
        }

        //Disable button REC
        private void OnRequest_TurnRecordingRequest(object obj)
        {
            IsRecordingButtonEnabled = false;
        }

        #endregion


    }
}
