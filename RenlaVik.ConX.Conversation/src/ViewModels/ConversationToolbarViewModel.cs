/*
 * Drives the in-call toolbar by owning one child view model per toolbar control (video,
 * microphone, speaker, participants, chat, background, sharing, annotation, recording, self PIP)
 * and exposing enable flags and the call duration for binding. Navigation runs Activate, which
 * clears earlier state, subscribes to event-aggregator requests and the AvPhone ICE event, then
 * resolves each child by export name and initializes it. Incoming requests mostly just set bound
 * flags or the PIP marker. Leaving a call runs a ConversationLeaveActivity, which may be preceded
 * by a feedback dialog driven by a countdown stored in config. Cleanup, reached on disappearing or
 * disposal, unsubscribes everything and drops all children.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Windows;
using System.Windows.Shell;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Assets;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Activities;
using RenlaVik.ConX.Model.Config;
using MediaEngineLib;
using Microsoft.Practices.ServiceLocation;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    /// <summary>
    /// Exported as INavigationAware under a string contract, which is the same lookup
    /// InitViewModels uses to resolve its children by name.
    /// </summary>
    [Export("ConversationToolbarViewModel", typeof(INavigationAware))]
    public class ConversationToolbarViewModel : ObservableObject, IEventSubscriber
    {
        #region Properties
        /// <summary>
        /// Injected by MEF. SubscribeSelf, UnsubscribeSelf, Initialize and the ICE handlers all
        /// dereference it, so it must be set before navigation activates the view model.
        /// </summary>
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }
        /// <summary>
        /// Holds the feedback countdown and the time-counter default. Values come back as objects
        /// and are passed through Convert before use.
        /// </summary>
        [Import("GlobalConfigService")]
        public IGlobalConfigService Config { get; set; }

        /// <summary>
        /// Each child backs one toolbar control. It is replaced in InitViewModels and cleared in
        /// Cleanup, and every use tolerates null because the lookup is cast with as.
        /// </summary>
        private StopStartVideoViewModel _stopStartVideoViewModel;
        public StopStartVideoViewModel StopStartVideoViewModel
        {
            get { return _stopStartVideoViewModel; }
            set { SetProperty(ref _stopStartVideoViewModel, value); }
        }
        private MicMuteViewModel _micMuteViewModel;
        public MicMuteViewModel MicMuteViewModel
        {
            get { return _micMuteViewModel; }
            set { SetProperty(ref _micMuteViewModel, value); }
        }
        private SpeakerMuteViewModel _speakerMuteViewModel;
        public SpeakerMuteViewModel SpeakerMuteViewModel
        {
            get { return _speakerMuteViewModel; }
            set { SetProperty(ref _speakerMuteViewModel, value); }
        }
        private ManageParticipantsViewModel _manageParticipantsViewModel;
        public ManageParticipantsViewModel ManageParticipantsViewModel
        {
            get { return _manageParticipantsViewModel; }
            set { SetProperty(ref _manageParticipantsViewModel, value); }
        }
        private TurnChatViewModel _turnChatViewModel;
        public TurnChatViewModel TurnChatViewModel
        {
            get { return _turnChatViewModel; }
            set { SetProperty(ref _turnChatViewModel, value); }
        }
        private ManageBackgroundViewModel _manageBackgroundViewModel;
        public ManageBackgroundViewModel ManageBackgroundViewModel
        {
            get { return _manageBackgroundViewModel; }
            set { SetProperty(ref _manageBackgroundViewModel, value); }
        }
        private ShareScreenViewModel _shareScreenViewModel;
        public ShareScreenViewModel ShareScreenViewModel
        {
            get { return _shareScreenViewModel; }
            set { SetProperty(ref _shareScreenViewModel, value); }
        }
        private TurnAnotationViewModel _turnAnotationViewModel;
        public TurnAnotationViewModel TurnAnotationViewModel
        {
            get { return _turnAnotationViewModel; }
            set { SetProperty(ref _turnAnotationViewModel, value); }
        }
        private TurnRecordingViewModel _turnRecordingViewModel;
        public TurnRecordingViewModel TurnRecordingViewModel
        {
            get { return _turnRecordingViewModel; }
            set { SetProperty(ref _turnRecordingViewModel, value); }
        }
        private TurnSelfPipViewModel _turnSelfPipViewModel;
        public TurnSelfPipViewModel TurnSelfPipViewModel
        {
            get { return _turnSelfPipViewModel; }
            set { SetProperty(ref _turnSelfPipViewModel, value); }
        }

        /// <summary>
        /// Resolved under the VideoCallConversationViewModel contract. Unlike the button children,
        /// it is neither initialized nor cleaned up here, only cleared.
        /// </summary>
        private ConversationViewModel _conversationViewModel;
        public ConversationViewModel ConversationViewModel
        {
            get { return _conversationViewModel; }
            set { SetProperty(ref _conversationViewModel, value); }
        }

        /// <summary>
        /// Starts true so the controls are enabled before Initialize runs. Initialize sets it true
        /// again, and the EnableConversationControl request can change it afterwards.
        /// </summary>
        private bool _isConversationControlEnabled = true;
        public bool IsConversationControlEnabled
        {
            get { return _isConversationControlEnabled; }
            set { SetProperty(ref _isConversationControlEnabled, value); }
        }

        /// <summary>
        /// Reset to false on each Initialize. It is set again by the EnableShareControl request or
        /// by the call-established event.
        /// </summary>
        private bool _isShareControlEnabled;
        public bool IsShareControlEnabled
        {
            get { return _isShareControlEnabled; }
            set { SetProperty(ref _isShareControlEnabled, value); }
        }

        private bool _isMediaControlEnabled;
        public bool IsMediaControlEnabled
        {
            get { return _isMediaControlEnabled; }
            set { SetProperty(ref _isMediaControlEnabled, value); }
        }

        /// <summary>
        /// Set false as soon as the leave command runs, so the leave activity cannot be started
        /// twice. It is set true again only when that activity reports an exception.
        /// </summary>
        private bool _isConversationLeaveActivityEnabled = true;
        public bool IsConversationLeaveActivityEnabled
        {
            get { return _isConversationLeaveActivityEnabled; }
            set { SetProperty(ref _isConversationLeaveActivityEnabled, value); }
        }

        private bool _isConversationTimeCounterOn;
        public bool IsConversationTimeCounterOn
        {
            get { return _isConversationTimeCounterOn; }
            set { SetProperty(ref _isConversationTimeCounterOn, value); }
        }

        /// <summary>
        /// Text taken unchanged from the ConversationDurationChanged event.
        /// </summary>
        private string _conversationDuration;
        public string ConversationDuration
        {
            get { return _conversationDuration; }
            set { SetProperty(ref _conversationDuration, value); }
        }

        /// <summary>
        /// True only while AvPhone reports DVICE_COMPLETED. Every assignment is logged before
        /// SetProperty, even when the value does not change.
        /// </summary>
        private bool _isIceStateCompleted;
        public bool IsIceStateCompleted
        {
            get { return _isIceStateCompleted; }
            set
            {
                WellKnownServices.Logger.Debug("IsIceStateCompleted = " + value.ToString());
                SetProperty(ref _isIceStateCompleted, value);
            }
        }
        #endregion
        #region Commands
        public DelegateCommand LeaveConversationCommand { get; }
        public DelegateCommand KeypadOpenCommand { get; }
        /// <summary>
        /// The parameter must be a boxed bool, because the handler casts it directly; a null or
        /// non-bool parameter makes that cast throw.
        /// </summary>
        public DelegateCommand<object> HidSettingsOpenCommand { get; }
        public DelegateCommand StatisticShowCommand { get; }
        public DelegateCommand LeaveMeetingDialogOpenCommand { get; }
        #endregion
        /// <summary>
        /// Set and cleared by the DesktopPip requests, so the feedback dialog can bring the shell
        /// forward first while the PIP window is showing.
        /// </summary>
        bool _isPipWindowOn;
        /// <summary>
        /// Created in Initialize and disposed and nulled in Cleanup, so a leave between Cleanup and
        /// the next Initialize executes nothing.
        /// </summary>
        private IAsyncActivity _conversationLeaveActivity;

        public ConversationToolbarViewModel()
        {
            LeaveConversationCommand = new DelegateCommand(OnCommand_LeaveConversation);
            KeypadOpenCommand = new DelegateCommand(OnCommand_KeypadOpen);
            HidSettingsOpenCommand = new DelegateCommand<object>(OnCommand_HidSettingsOpen);
            StatisticShowCommand = new DelegateCommand(() => StatisticShow.PublishRequest(null));
            LeaveMeetingDialogOpenCommand = new DelegateCommand(() => ShowDialog.PublishRequest(new LeaveMeetingDialogOptionsEx()));
        }

        ~ConversationToolbarViewModel()
        {
            // The finalizer goes through the same Dispose path, passing false.
            Dispose(false);
        }

        /// <summary>
        /// The Disposed guard turns repeated calls into no-ops. The disposing flag is never read,
        /// so the finalizer path also unsubscribes and cleans up the children.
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

        #region Implementation of INavigationAware

        public override void OnNavigatedTo(NavigationContext nc)
        {
            // Activation goes through ConditionalInvoke with the navigation context and the
            // DummyView name rather than calling Activate directly.
            this.ConditionalInvoke(Activate, nc, "DummyView");
        }
        #endregion

        #region Overrides of ObservableObject

        public override void OnDisappearing()
        {
            // Tears down the same state as disposal but leaves Disposed false, so a later
            // navigation can initialize the view model again.
            Cleanup();
        }

        #endregion

        public virtual void SubscribeSelf()
        {
            // Each handler is marshalled to the UI thread because each one sets bound properties.
            Conversation_Leave.SubscribeTo(OnRequest_ConversationLeave, ThreadOption.UIThread);
            EnableConversationControl.SubscribeTo(OnRequest_EnableConversationControl, ThreadOption.UIThread);
            EnableMediaControl.SubscribeTo(OnRequest_EnableMediaControl, ThreadOption.UIThread);
            // EnableShareControl is routed to OnEvent_ConversationActiveConferenceState, which
            // only sets IsShareControlEnabled.
            EnableShareControl.SubscribeTo(OnEvent_ConversationActiveConferenceState, ThreadOption.UIThread);
            DesktopPip_ShowVideo.SubscribeTo(OnRequest_DesktopPipShowVideo, ThreadOption.UIThread);
            DesktopPip_Close.SubscribeTo(OnRequest_DesktopPipClose, ThreadOption.UIThread);
            ConversationCallEstablishedState.SubscribeTo(OnEvent_ConversationCallEstablishedState, ThreadOption.UIThread);
            ConversationDurationChanged.SubscribeTo(OnEvent_ConversationDurationChanged, ThreadOption.UIThread);
            Conversation_TurnTimeCounter.SubscribeTo(OnRequest_ConversationTurnTimeCounter, ThreadOption.UIThread);
            // A plain .NET event rather than an aggregator subscription, so this handler runs on
            // whichever thread AvPhone raises it on.
            WellKnownServices.AvPhone.IceStateChanged += AvPhone_IceStateChanged;
        }
        /// <summary>
        /// Must remove exactly what SubscribeSelf adds. Cleanup calls it even before the first
        /// SubscribeSelf.
        /// </summary>
        public virtual void UnsubscribeSelf()
        {
            Conversation_Leave.UnsubscribeFrom(OnRequest_ConversationLeave);
            EnableConversationControl.UnsubscribeFrom(OnRequest_EnableConversationControl);
            EnableMediaControl.UnsubscribeFrom(OnRequest_EnableMediaControl);
            EnableShareControl.UnsubscribeFrom(OnEvent_ConversationActiveConferenceState);
            DesktopPip_ShowVideo.UnsubscribeFrom(OnRequest_DesktopPipShowVideo);
            DesktopPip_Close.UnsubscribeFrom(OnRequest_DesktopPipClose);
            ConversationCallEstablishedState.UnsubscribeFrom(OnEvent_ConversationCallEstablishedState);
            ConversationDurationChanged.UnsubscribeFrom(OnEvent_ConversationDurationChanged);
            Conversation_TurnTimeCounter.UnsubscribeFrom(OnRequest_ConversationTurnTimeCounter);
            WellKnownServices.AvPhone.IceStateChanged -= AvPhone_IceStateChanged;
        }

        public virtual void Activate()
        {
            Initialize();
            }
        

        #region Private Methods

        /// <summary>
        /// Unsubscribes first so no request reaches children that are half cleared. It then
        /// disposes the leave activity, lets each child unsubscribe, and finally nulls the
        /// references so bindings detach.
        /// </summary>
        private void Cleanup()
        {
            UnsubscribeSelf();

            _conversationLeaveActivity?.Dispose();
            _conversationLeaveActivity = null;

            StopStartVideoViewModel?.CleanUp();
            MicMuteViewModel?.CleanUp();
            SpeakerMuteViewModel?.CleanUp();
            ManageParticipantsViewModel?.CleanUp();
            TurnChatViewModel?.CleanUp();
            ManageBackgroundViewModel?.CleanUp();
            ShareScreenViewModel?.CleanUp();
            TurnAnotationViewModel?.CleanUp();
            TurnRecordingViewModel?.CleanUp();
            TurnSelfPipViewModel?.CleanUp();

            StopStartVideoViewModel = null;
            MicMuteViewModel = null;
            SpeakerMuteViewModel = null;
            TurnChatViewModel = null;
            ManageParticipantsViewModel = null;
            ManageBackgroundViewModel = null;
            ShareScreenViewModel = null;
            TurnAnotationViewModel = null;
            TurnRecordingViewModel = null;
            TurnSelfPipViewModel = null;

            ConversationViewModel = null;

        }

        /// <summary>
        /// Cleanup runs first so that repeated activation does not leave double subscriptions or
        /// stale children.
        /// </summary>
        private void Initialize()
        {
            Cleanup();
            SubscribeSelf();
            InitViewModels();

            // 初始化随机拨打次数
            if (Convert.ToInt32(Config.Get("RandomCallCountBeforeFeedback")) <= 0)
            {
                // A countdown of zero or less is reseeded. Convert.ToInt32 also yields 0 for null,
                // and Next(1, 9) returns 1 to 8. For example, a draw of 3 means the third leave
                // with feedback enabled opens the dialog.
                Config.Update("RandomCallCountBeforeFeedback", new Random().Next(1, 9));
            }

            IsMediaControlEnabled = true;
            IsConversationControlEnabled = true;
            IsConversationLeaveActivityEnabled = true;
            // Reread on every activation. The Conversation_TurnTimeCounter request can override it
            // until the next Initialize.
            IsConversationTimeCounterOn = Convert.ToBoolean(Config.Get("IsConversationTimeCounterOn"));
            IsShareControlEnabled = false;
            _isPipWindowOn = false;

            // The completion callback re-enables the leave button only on failure.
            _conversationLeaveActivity = new ConversationLeaveActivity(WellKnownServices, null, false, OnConvesationLeaveComplete);

            // Seeds the flag from the current state, because IceStateChanged only reports later
            // transitions.
            IsIceStateCompleted = WellKnownServices.AvPhone.IceState == DVIceState.DVICE_COMPLETED;
        }

        private void InitViewModels()
        {
            // Each child is cast with as, so an export of another type leaves that property null
            // and it is skipped in the Initialize calls below.
            StopStartVideoViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("StopStartVideoViewModel") as StopStartVideoViewModel;
            MicMuteViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("MicMuteViewModel") as MicMuteViewModel;
            SpeakerMuteViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("SpeakerMuteViewModel") as SpeakerMuteViewModel;
            ManageParticipantsViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("ManageParticipantsViewModel") as ManageParticipantsViewModel;
            TurnChatViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("TurnChatViewModel") as TurnChatViewModel;
            ManageBackgroundViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("ManageBackgroundViewModel") as ManageBackgroundViewModel;
            ShareScreenViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("ShareScreenViewModel") as ShareScreenViewModel;
            TurnAnotationViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("TurnAnotationViewModel") as TurnAnotationViewModel;
            TurnRecordingViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("TurnRecordingViewModel") as TurnRecordingViewModel;
            TurnSelfPipViewModel= ServiceLocator.Current.GetInstance<INavigationAware>("TurnSelfPipViewModel") as TurnSelfPipViewModel;

            ConversationViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("VideoCallConversationViewModel") as ConversationViewModel;

            // Children are initialized only after all of them are assigned.
            StopStartVideoViewModel?.Initialize();
            MicMuteViewModel?.Initialize();
            SpeakerMuteViewModel?.Initialize();
            ManageParticipantsViewModel?.Initialize();
            TurnChatViewModel?.Initialize();
            ManageBackgroundViewModel?.Initialize();
            ShareScreenViewModel?.Initialize();
            TurnAnotationViewModel?.Initialize();
            TurnRecordingViewModel?.Initialize();
            TurnSelfPipViewModel?.Initialize();
        }

        #endregion

        #region Command Handlers

        private void OnCommand_KeypadOpen()
        {
            Shell_Activate.PublishRequest(null);
            DTMFKeypad_Turn.PublishRequest(null);
        }

        private void OnCommand_HidSettingsOpen(object o)
        {
            HIDSettings_Turn.PublishRequest((bool)o);
        }

        /// <summary>
        /// Serves both the toolbar button and the Conversation_Leave request. With feedback
        /// enabled, each leave decrements the stored countdown, and the dialog is raised only when
        /// it reaches exactly 0, after bringing the shell forward if the PIP window is on. For
        /// example, 1 becomes 0 and opens the dialog; the value then stays at 0 or below until
        /// Initialize reseeds it.
        /// </summary>
        private  void OnCommand_LeaveConversation()
        {
            IsConversationLeaveActivityEnabled = false;
            if (Convert.ToBoolean(Config.Get("IsCallQualityFeedbackEnabled")))
            {
                int count = Convert.ToInt32(Config.Get("RandomCallCountBeforeFeedback")) - 1;
                Config.Update("RandomCallCountBeforeFeedback", count);
                if (count == 0)
                {
                    if (_isPipWindowOn)
                    {
                        Shell_Activate.PublishRequest(null);
                    }
                    ConversationFinished_TurnFeedbackDialog.PublishRequest(true);
                }
            }
            // The leave runs whether or not the feedback dialog was requested.
            _conversationLeaveActivity?.Execute();
        }

        /// <summary>
        /// On success IsConversationLeaveActivityEnabled stays false. On failure the button is
        /// re-enabled and the exception message is shown in a warning dialog.
        /// </summary>
        private void OnConvesationLeaveComplete(Exception ex, object data)
        {
            if (ex != null)
            {
                IsConversationLeaveActivityEnabled = true;
                ShowDialog.PublishRequest( new WarningDialogOptionsEx(ex.Message));
            }
        }

        #endregion

         #region Event Requests

        private void OnRequest_ConversationLeave(object o)
        {
            OnCommand_LeaveConversation();
        }

        private void OnRequest_EnableConversationControl(bool enabled)
        {
            IsConversationControlEnabled = enabled;
        }

        private void OnRequest_EnableMediaControl(bool enabled)
        {
            IsMediaControlEnabled = enabled;
        }

        /// <summary>
        /// Only the PIP flag is set here; the tuple payload is not read.
        /// </summary>
        private void OnRequest_DesktopPipShowVideo(Tuple<object, bool> param)
        {
            _isPipWindowOn = true;
        }

        private void OnRequest_DesktopPipClose(object o)
        {
            _isPipWindowOn = false;
        }


        private void OnRequest_ConversationTurnTimeCounter(bool isOn)
        {
            IsConversationTimeCounterOn = isOn;
        }

        private void OnEvent_ConversationDurationChanged(string duration)
        {
            ConversationDuration = duration;
        }

        private void OnEvent_ConversationActiveConferenceState(bool enabled)
        {
            IsShareControlEnabled = enabled;
        }

        private void OnEvent_ConversationCallEstablishedState(IAvConversation conversation)
        {
            // Once a call is established, the keypad is hidden with a false request and sharing is
            // enabled.
            DTMFKeypad_Turn.PublishRequest(false);
            IsShareControlEnabled = true;
        }
        #endregion

        private void AvPhone_IceStateChanged(object sender, EventArgs e)
        {
            // Events with other argument types are ignored. The new state is logged, and only
            // DVICE_COMPLETED sets the flag true.
            if (e is IceStateChangedEventArgs e2)
            {
                DVIceState newState = e2.NewState;
                WellKnownServices.Logger.Debug($"AvPhone_IceStateChanged ({newState})");
                IsIceStateCompleted = newState == DVIceState.DVICE_COMPLETED;
            }
        }
    }
}
