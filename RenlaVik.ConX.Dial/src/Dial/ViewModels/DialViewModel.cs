/*
 * Drives the dial screen. It tracks phone readiness, registration and call-start flags from
 * published phone events, and turns a dial command or launch parameters into one of three dialing
 * activities, chosen by the phone's current state. OnNavigatedTo hands Activate to
 * ConditionalInvoke; activation cleans up, resubscribes, and resets the flags from launch
 * parameters and stored join-muted settings. OnDisappearing points both destination regions at a
 * placeholder view and unsubscribes without terminating the phone, while Dispose also terminates
 * it. Launch parameters held in WellKnownServices are consumed when dialing becomes enabled, then
 * cleared so they dial at most once.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Dial.Model;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Activities;
using RenlaVik.ConX.Model.Config;
using Microsoft.Practices.ServiceLocation;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using Convert = System.Convert;

namespace RenlaVik.ConX.Dial.ViewModels
{
    /// <summary>
    /// Exported under the contract name DialViewModel as INavigationAware.
    /// SetLaunchParamsAndTryToDial resolves CallDestinationViewModel the same way, by contract name
    /// through the service locator.
    /// </summary>
    [Export("DialViewModel", typeof(INavigationAware))]
    public class DialViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        /// <summary>
        /// Set by MEF import after construction, so the constructor cannot use it; every handler
        /// below depends on it being set.
        /// </summary>
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        /// <summary>
        /// Source and store of the two join-muted settings: Initialize reads them and the toggle
        /// commands write them.
        /// </summary>
        [Import("GlobalConfigService")]
        public IGlobalConfigService Config { get; set; }

        /// <summary>
        /// Starts true and is flipped by each SettingsPanel_Turn request.
        /// </summary>
        private bool _isSettingsPanelClosed = true;
        public bool IsSettingsPanelClosed
        {
            get => _isSettingsPanelClosed;
            set => SetProperty(ref _isSettingsPanelClosed, value);
        }

        /// <summary>
        /// Whether the microphone starts muted on join. It is loaded from IsJoinMutedOn, forced
        /// true for ShareAndView dials, and passed to the dialing activities as managedServer.
        /// </summary>
        private bool _isOnJoinMicMuted;
        public bool IsOnJoinMicMuted
        {
            get => _isOnJoinMicMuted;
            set => SetProperty(ref _isOnJoinMicMuted, value);
        }

        /// <summary>
        /// Whether video starts muted on join; it is loaded from IsJoinMutedVideoOn and passed to
        /// the dialing activities as managedVideo.
        /// </summary>
        private bool _isOnJoinVideoMuted;
        public bool IsOnJoinVideoMuted
        {
            get => _isOnJoinVideoMuted;
            set => SetProperty(ref _isOnJoinVideoMuted, value);
        }

        /// <summary>
        /// Driven by PhoneInintialisationProgress events, set true by PhoneNotReady, and cleared by
        /// PhoneReady and by Cleanup.
        /// </summary>
        private bool _isInitializationInProgres;
        public bool IsInitializationInProgres
        {
            get => _isInitializationInProgres;
            set => SetProperty(ref _isInitializationInProgres, value);
        }

        private bool _isRegistrationInProgres;
        public bool IsRegistrationInProgres
        {
            get => _isRegistrationInProgres;
            set => SetProperty(ref _isRegistrationInProgres, value);
        }

        private bool _isCallStartInProgress;
        public bool IsCallStartInProgress
        {
            get => _isCallStartInProgress;
            set => SetProperty(ref _isCallStartInProgress, value);
        }

        /// <summary>
        /// Driven by PhoneDialingEnabled and the ready/not-ready events; Initialize also sets it
        /// directly.
        /// </summary>
        private bool _isDialingEnabled;
        public bool IsDialingEnabled
        {
            get => _isDialingEnabled;
            set
            {
                SetProperty(ref _isDialingEnabled, value);
                // A true value also clears the registration flag, so enabling dialing ends a
                // registration-in-progress state without a separate false PhoneSipRegistration
                // event.
                if (value)
                {
                    IsRegistrationInProgres = false;
                }
            }
        }

        private bool _isAudioOnlyCall;
        public bool IsAudioOnlyCall
        {
            get => _isAudioOnlyCall;
            set => SetProperty(ref _isAudioOnlyCall, value);
        }

        /// <summary>
        /// Only 0 or 1 is assigned here; Initialize picks 1 only for fully defined launch
        /// parameters in presentation-only mode.
        /// </summary>
        private int _selectedModeIndex;
        public int SelectedModeIndex
        {
            get => _selectedModeIndex;
            set => SetProperty(ref _selectedModeIndex, value);
        }

        public DelegateCommand<DialingParams> DialingCommand { get; }
        public DelegateCommand ActivatePhoneCommand { get; }
        public DelegateCommand<object> TurnOnJoinMicMutedCommand { get; }
        public DelegateCommand<object> TurnOnJoinVideoMutedCommand { get; }

        /// <summary>
        /// Only the commands are built here. Imports are not yet set, so subscriptions and state
        /// setup wait for Activate.
        /// </summary>
        public DialViewModel()
        {
            DialingCommand = new DelegateCommand<DialingParams>(OnCommand_Dialing);
            ActivatePhoneCommand = new DelegateCommand(OnCommand_ActivatePhone);
            TurnOnJoinMicMutedCommand = new DelegateCommand<object>(OnCommand_TurnOnJoinMicMuted);
            TurnOnJoinVideoMutedCommand = new DelegateCommand<object>(OnCommand_TurnOnJoinVideoMuted);
        }
        ~DialViewModel() => Dispose(false);
        /// <summary>
        /// Both the finalizer and explicit disposal reach Cleanup(true), which unsubscribes and
        /// terminates the phone; Disposed stops a second run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }
            Cleanup(true);
            Disposed = true;
        }
        public override void OnNavigatedTo(NavigationContext nc) => ConditionalInvoke(Activate, nc, "DummyView");
        /// <summary>
        /// Leaving the view puts DummyView back in both destination regions and drops pending
        /// launch parameters so they cannot dial on a later visit. It then cleans up while leaving
        /// the phone running.
        /// </summary>
        public override void OnDisappearing()
        {
            WellKnownServices.RegionManager.RequestNavigate("VideoCallDestinationRegion", new Uri("DummyView", UriKind.Relative));
            WellKnownServices.RegionManager.RequestNavigate("ShareScreenDestinationRegion", new Uri("DummyView", UriKind.Relative));
            WellKnownServices.LaunchParameters = null;
            Cleanup(false);
        }

        /// <summary>
        /// Every handler is marshalled to the UI thread, where it sets bound properties. Initialize
        /// calls this right after Cleanup has unsubscribed, so handlers are not registered twice.
        /// </summary>
        public virtual void SubscribeSelf()
        {
            RequestBase<SettingsPanel_Turn, object>                                     .SubscribeTo(OnRequest_SettingsPanelTurn,   ThreadOption.UIThread);
            RequestBase<NewCall_Start, DialerLaunchParameters>                          .SubscribeTo(OnRequest_NewCallRequest,      ThreadOption.UIThread);
            EventBase      <PhoneReady, object                >                         .SubscribeTo(OnEvent_PhoneReady,            ThreadOption.UIThread);
            EventBase      <PhoneNotReady, object             >                         .SubscribeTo(OnEvent_PhoneNotReady,         ThreadOption.UIThread);
            EventBase      <PhoneInintialisationProgress, bool>                         .SubscribeTo(SetInitializationInProgres,    ThreadOption.UIThread);
            EventBase      <PhoneDialingEnabled, bool         >                         .SubscribeTo(SetDialingEnabled,             ThreadOption.UIThread);
            EventBase      <PhoneSipRegistration, bool        >                         .SubscribeTo(SetRegistrationInProgress,     ThreadOption.UIThread);
            EventBase      <PhoneCallStartInProgress, bool    >                        	.SubscribeTo(SetCallStartInProgress,        ThreadOption.UIThread);
        }

        /// <summary>
        /// Removes the same eight handlers SubscribeSelf registers. Cleanup calls it on every
        /// activation, including the first, before anything was subscribed.
        /// </summary>
        public virtual void UnsubscribeSelf()
        {
            RequestBase<SettingsPanel_Turn, object>                                     .UnsubscribeFrom(OnRequest_SettingsPanelTurn);
            RequestBase<NewCall_Start, DialerLaunchParameters>                          .UnsubscribeFrom(OnRequest_NewCallRequest);
            EventBase      <PhoneReady, object                >                         .UnsubscribeFrom(OnEvent_PhoneReady);
            EventBase      <PhoneNotReady, object             >                         .UnsubscribeFrom(OnEvent_PhoneNotReady);
            EventBase      <PhoneCallStartInProgress, bool    >                         .UnsubscribeFrom(SetCallStartInProgress);
            EventBase      <PhoneSipRegistration, bool        >                         .UnsubscribeFrom(SetRegistrationInProgress);
            EventBase      <PhoneDialingEnabled, bool         >                         .UnsubscribeFrom(SetDialingEnabled);
            EventBase      <PhoneInintialisationProgress, bool>                         .UnsubscribeFrom(SetInitializationInProgres);
        }

        /// <summary>
        /// Shared by Initialize, OnDisappearing and Dispose; only Dispose passes true to terminate
        /// the phone. The call-start and initialization flags are reset in every case.
        /// </summary>
        private void Cleanup(bool doPhoneTermination)
        {
            WellKnownServices.Logger.Trace("DialViewModel.Cleanup() - Begin");
            UnsubscribeSelf();
            DisposePhoneActivationActivity();
            IsCallStartInProgress = false;
            IsInitializationInProgres = false;
            if (doPhoneTermination)
            {
                // A failure in Terminate is logged and swallowed, so cleanup still finishes and
                // writes the End trace.
                try
                {
                    WellKnownServices.AvPhone.Terminate();
                }
                catch (Exception ex)
                {
                    WellKnownServices.Logger.Exception(ex);
                }
            }
            WellKnownServices.Logger.Trace("DialViewModel.Cleanup() - End");
        }

        public void Activate()
        {
            Initialize();
        }

        /// <summary>
        /// Runs Cleanup first, so a repeated activation starts without stale subscriptions or a
        /// leftover activation activity.
        /// </summary>
        private void Initialize()
        {
            WellKnownServices.Logger.Trace("DialViewModel.Initialize() - Begin");

            Cleanup(false);

            SubscribeSelf();

            IsSettingsPanelClosed = true;

            IsAudioOnlyCall       = false;
            // Set through the property, not through SetDialingEnabled, so activation never dials
            // launch parameters by itself; that waits for a PhoneDialingEnabled event.
            IsDialingEnabled      = true;
            SelectedModeIndex     = 0;

            // Only read here, not cleared, so SetDialingEnabled can still dial with these
            // parameters once the phone enables dialing.
            var launchParams = WellKnownServices.LaunchParameters;
            if (launchParams != null)
            {
                // Example: fully defined, presentation-only parameters give index 1.
                // Presentation-only parameters that are not fully defined, or any other mode, give
                // 0.
                SelectedModeIndex = launchParams.IsFullyDefined() && launchParams.IsPresentationOnlyMode() ? 1 : 0;
                IsAudioOnlyCall   = launchParams.IsAudioOnlyMode();
            }

            // A null setting converts to false. A string must read true or false, or
            // Convert.ToBoolean throws.
            IsOnJoinMicMuted   = Convert.ToBoolean(Config.Get("IsJoinMutedOn"       ));
            IsOnJoinVideoMuted = Convert.ToBoolean(Config.Get("IsJoinMutedVideoOn"  ));

            WellKnownServices.Logger.Trace("DialViewModel.Initialize() - End");
        }

        /// <summary>
        /// Shows CallDestinationView in both destination regions, then brings the phone into
        /// VideoAndShare mode.
        /// </summary>
        private void OnCommand_ActivatePhone()
        {
            WellKnownServices.Logger.Trace("DialViewModel.OnCommand_ActivatePhone() - Begin");

            WellKnownServices.RegionManager.RequestNavigate("VideoCallDestinationRegion",
                new Uri("CallDestinationView", UriKind.Relative));
            WellKnownServices.RegionManager.RequestNavigate("ShareScreenDestinationRegion",
                new Uri("CallDestinationView", UriKind.Relative));

            var phone = WellKnownServices.AvPhone;
            IAsyncActivity activity;
            // Not ready means a full activation, and ready in another mode means a
            // reconfiguration. Already in VideoAndShare only copies the phone's audio-only and
            // readiness state into the view.
            if (phone.IsNotReady())
            {
                // Kept in _activityPhoneActivation so Cleanup or a later dial can dispose it.
                _activityPhoneActivation = new PhoneActivationActivity(WellKnownServices, PhoneMode.VideoAndShare);
                activity = _activityPhoneActivation;
                activity.Execute();
            }
            else if (!phone.IsInMode(PhoneMode.VideoAndShare))
            {
                _activityPhoneActivation = new PhoneReconfigActivity(WellKnownServices, PhoneMode.VideoAndShare);
                activity = _activityPhoneActivation;
                activity.Execute();
            }
            else
            {
                IsAudioOnlyCall  = phone.AudioOnly;
                IsDialingEnabled = phone.IsReady();
            }

            WellKnownServices.Logger.Trace("DialViewModel.OnCommand_ActivatePhone() - End");
        }

        private void OnCommand_Dialing(DialingParams param)
        {
            // A true result from Validate ends the command without dialing.
            if (param.Destination.Validate())
            {
                return;
            }
            // Only one dial runs at a time: a new dial is ignored while the previous DialingTask
            // is unfinished.
            if (WellKnownServices.DialingTask != null && !WellKnownServices.DialingTask.IsCompleted)
            {
                return;
            }

            // Share-and-view calls always join with the microphone muted. This changes the bound
            // flag but not the stored IsJoinMutedOn setting.
            if (param.Mode == PhoneMode.ShareAndView)
            {
                IsOnJoinMicMuted = true;
            }

            // Stops any test video and disposes a pending activation or reconfiguration before the
            // dialing activity is built.
            RequestBase<TestVideo_Stop, object>.PublishRequest(null);
            DisposePhoneActivationActivity();

            var phone            = WellKnownServices.AvPhone;
            var conversationViewUri = new Uri("ConversationView", UriKind.Relative);

            IsAudioOnlyCall      = param.IsAudioOnly;
            // Captured after the ShareAndView override, so that override reaches the activity as
            // managedServer.
            var managedServer    = IsOnJoinMicMuted;
            var managedVideo     = IsOnJoinVideoMuted;

            // The phone's state picks the activity. If it is not ready, it activates and then
            // dials. If it is already in the requested mode, it dials directly. If it is ready in
            // another mode, it reconfigures and then dials. Each case targets ConversationView in
            // WorkplaceRegion.
            if (phone.IsNotReady())
            {
                WellKnownServices.DialingActivity = new PhoneActivationAndDialingActivity(WellKnownServices, param.Mode, IsAudioOnlyCall, managedServer, param.Destination.UserName, param.Destination.BuildDialingAddress(), "WorkplaceRegion", conversationViewUri, managedVideo);
            }
            else if (phone.IsInMode(param.Mode))
            {
                WellKnownServices.DialingActivity = new DialingActivity(WellKnownServices, IsAudioOnlyCall, managedServer, param.Destination.UserName, param.Destination.BuildDialingAddress(), "WorkplaceRegion", conversationViewUri, managedVideo);
            }
            else
            {
                WellKnownServices.DialingActivity = new PhoneReconfigAndDialingActivity(WellKnownServices, param.Mode, IsAudioOnlyCall, managedServer, param.Destination.UserName, param.Destination.BuildDialingAddress(), "WorkplaceRegion", conversationViewUri, managedVideo);
            }

            // The stored task is what the in-progress guard above checks on the next dial.
            WellKnownServices.DialingTask = WellKnownServices.DialingActivity.Execute();
        }

        /// <summary>
        /// The bound flag gets the Boolean conversion, while the raw command parameter is what goes
        /// into the config.
        /// </summary>
        private void OnCommand_TurnOnJoinMicMuted(object o)
        {
            IsOnJoinMicMuted = Convert.ToBoolean(o);
            Config.Update("IsJoinMutedOn", o);
        }

        private void OnCommand_TurnOnJoinVideoMuted(object o)
        {
            IsOnJoinVideoMuted = Convert.ToBoolean(o);
            Config.Update("IsJoinMutedVideoOn", o);
        }

        private void SetInitializationInProgres(bool v) => IsInitializationInProgres = v;

        private void SetRegistrationInProgress(bool v) => IsRegistrationInProgres = v;

        /// <summary>
        /// Each time dialing becomes enabled, pending launch parameters get one dial attempt. They
        /// are then cleared whether or not that attempt went ahead.
        /// </summary>
        private void SetDialingEnabled(bool v)
        {
            IsDialingEnabled = v;

            if (!IsDialingEnabled)
            {
                return;
            }

            SetLaunchParamsAndTryToDial(WellKnownServices.LaunchParameters);
            WellKnownServices.LaunchParameters = null;
        }

        /// <summary>
        /// Fills the shared CallDestinationViewModel from the launch parameters and dials through
        /// OnCommand_Dialing, so the same validation and single-dial guard apply. It does nothing
        /// for null or not fully defined parameters, or when the lookup yields no
        /// CallDestinationViewModel.
        /// </summary>
        private void SetLaunchParamsAndTryToDial(DialerLaunchParameters launchParams)
        {
            var destinationViewModel = ServiceLocator.Current.GetInstance<INavigationAware>("CallDestinationViewModel") as CallDestinationViewModel;
            if (launchParams == null || !launchParams.IsFullyDefined() || destinationViewModel == null)
            {
                return;
            }

            // These reset values are in place before ApplyLaunchParameters runs, so the parameters
            // are applied over them.
            destinationViewModel.Host = string.Empty;
            destinationViewModel.CanPinUseChars = true;

            destinationViewModel.ApplyLaunchParameters(launchParams);
            IsAudioOnlyCall = launchParams.IsAudioOnlyMode();
            // Example: presentation-only parameters dial in ShareAndView, which also forces the
            // join microphone mute; all other parameters dial in VideoAndShare.
            var dialingParams = new DialingParams
                            {
                                Mode  = launchParams.IsPresentationOnlyMode()
                                    ? PhoneMode.ShareAndView
                                    : PhoneMode.VideoAndShare,
                                Destination = destinationViewModel,
                                IsAudioOnly = IsAudioOnlyCall
                            };
            OnCommand_Dialing(dialingParams);
        }

        /// <summary>
        /// Through the IsDialingEnabled setter this also clears IsRegistrationInProgres. Unlike
        /// SetDialingEnabled, it does not try pending launch parameters.
        /// </summary>
        private void OnEvent_PhoneReady(object o)
        {
            IsDialingEnabled = true;
            IsInitializationInProgres = false;
        }

        /// <summary>
        /// A phone that is not ready blocks dialing and shows initialization as in progress until
        /// PhoneReady arrives.
        /// </summary>
        private void OnEvent_PhoneNotReady(object o)
        {
            IsDialingEnabled = false;
            IsInitializationInProgres = true;
        }

        private void SetCallStartInProgress(bool v) => IsCallStartInProgress = v;

        /// <summary>
        /// Disposes only when the activity implements IDisposable, but clears the field either way.
        /// </summary>
        private void DisposePhoneActivationActivity()
        {
            (_activityPhoneActivation as IDisposable)?.Dispose();
            _activityPhoneActivation = null;
        }

        /// <summary>
        /// The latest activation or reconfiguration started by ActivatePhone. It is null after
        /// Cleanup or once a dial starts.
        /// </summary>
        private IAsyncActivity _activityPhoneActivation;

        /// <summary>
        /// Dials from the request's own parameters and leaves WellKnownServices.LaunchParameters
        /// untouched.
        /// </summary>
        private void OnRequest_NewCallRequest(DialerLaunchParameters lp) => SetLaunchParamsAndTryToDial(lp);

        private void OnRequest_SettingsPanelTurn(object o) => IsSettingsPanelClosed = !IsSettingsPanelClosed;
    }
}
