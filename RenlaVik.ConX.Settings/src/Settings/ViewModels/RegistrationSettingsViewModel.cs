/*
 * Shows the phone's SIP registration status. Three static tables map each PhoneRegistrationState
 * to a status memo, a result message and a service message, and every assignment to
 * RegistrationState refreshes the memo and the service message. Activation subscribes to call,
 * registration-state and registration-activity events, reads the current state from AvPhone and
 * navigates "RegistrationDialogRegion" to the manual registration view. OnDisappearing
 * unsubscribes and sends that region to "DummyView". Requests raise IsActivityInProgress and clear
 * the result message, completions lower the flag, and state-change events derive
 * ActivityResultMessage from both the new and the previous state and reason code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Causes;
using RenlaVik.ConX.Model.Config;
using MediaEngineLib;
using Prism.Regions;

namespace RenlaVik.ConX.Settings.ViewModels
{
    [Export("RegistrationSettingsViewModel", typeof(INavigationAware))]
    public class RegistrationSettingsViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        /// <summary>
        /// The indexer lookups into these tables throw KeyNotFoundException for a state that is not
        /// listed. The Resources strings are read once, when the type is initialized.
        /// </summary>
        static IDictionary<PhoneRegistrationState, string> _registrationStatusMemos = new Dictionary<PhoneRegistrationState, string>()
        {
            {PhoneRegistrationState.Disabled, Resources.RegistrationState_Disabled},
            {PhoneRegistrationState.Registering, Resources.RegistrationState_Registering},
            {PhoneRegistrationState.NotRegistered, Resources.RegistrationState_NotRegistered},
            {PhoneRegistrationState.Registered, Resources.RegistrationState_Registered}
        };

        /// <summary>
        /// Only the NotRegistered and Registered entries are ever read, because
        /// UpdateActivityResultMessage looks this table up only for those two states.
        /// </summary>
        static IDictionary<PhoneRegistrationState, string> _registrationResultMessages = new Dictionary<PhoneRegistrationState, string>()
        {
            {PhoneRegistrationState.Disabled, string.Empty},
            {PhoneRegistrationState.Registering, string.Empty},
            {PhoneRegistrationState.NotRegistered, Resources.RegistrationStatus_Not_Registered},
            {PhoneRegistrationState.Registered, Resources.RegistrationStatus_Submitted_Successfully}
        };

        /// <summary>
        /// An empty entry means "keep the current message", because
        /// UpdateRegistrationServiceMessage skips empty values.
        /// </summary>
        static IDictionary<PhoneRegistrationState, string> _registrationServiceMessages = new Dictionary<PhoneRegistrationState, string>()
        {
            {PhoneRegistrationState.Disabled, Resources.Registration_EnterInfo_Label_Text},
            {PhoneRegistrationState.Registering, string.Empty},
            {PhoneRegistrationState.NotRegistered, Resources.Registration_EnterInfo_Label_Text},
            {PhoneRegistrationState.Registered, Resources.Registration_MadeSuccessfully_Label_Text}
        };

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        [Import("GlobalConfigService")]
        public IGlobalConfigService Config { get; set; }

        private bool _isRegistrationSettingsEnabled = false;
        /// <summary>
        /// The setter stores the value first and then does the lookups, which read the backing
        /// field. Assigning an unchanged state still recomputes both messages.
        /// </summary>
        public PhoneRegistrationState RegistrationState
        {
            get { return _registrationState; }
            private set
            {
                SetProperty(ref _registrationState, value);
                RegistrationStatusMemo = _registrationStatusMemos[_registrationState];
                UpdateRegistrationServiceMessage();
            }
        }

        public bool IsRegistrationSettingsEnabled
        {
            get { return _isRegistrationSettingsEnabled; }
            private set
            {
                SetProperty(ref _isRegistrationSettingsEnabled, value);
            }
        }

        private string _sipRegistrationMode = string.Empty;

        private string _registrationStatusMemo = string.Empty;
        public string RegistrationStatusMemo
        {
            get
            {
                return _registrationStatusMemo;
            }
            private set
            {
                SetProperty(ref _registrationStatusMemo, value);
            }
        }

        private string _serviceMessage = string.Empty;
        public string ServiceMessage
        {
            get
            {
                return _serviceMessage;
            }
            private set
            {
                SetProperty(ref _serviceMessage, value);
            }
        }

        private string _activityResultMessage = string.Empty;
        public string ActivityResultMessage
        {
            get
            {
                return _activityResultMessage;
            }
            private set
            {
                SetProperty(ref _activityResultMessage, value);
            }
        }

        private bool _isActivityInProgress = false;
        public bool IsActivityInProgress
        {
            get { return _isActivityInProgress; }
            set { SetProperty(ref _isActivityInProgress, value); }
        }

        /// <summary>
        /// Computed from AvPhone on each read; this class raises no change notification for it.
        /// </summary>
        public bool IsRegistrationModeToggleButtonEnabled
        {
            get
            {
                return !WellKnownServices.AvPhone.IsRegistered() && !WellKnownServices.AvPhone.IsRegistering();
            }
        }

        public RegistrationSettingsViewModel()
        {
        }

        ~RegistrationSettingsViewModel()
        {
            Dispose(false);
        }

        public override void OnNavigatedTo(NavigationContext nc)
        {
            base.ConditionalInvoke(Activate, nc, "DummyView");
        }

        public override void OnDisappearing()
        {
            Cleanup();
            // Swapping the inner region to a placeholder takes the manual registration view out of
            // it while the settings page is hidden.
            WellKnownServices.RegionManager.RequestNavigate("RegistrationDialogRegion", new Uri("DummyView", UriKind.Relative));
        }

        public void SubscribeSelf()
        {
            ConversationCallEstablishedState.SubscribeTo(OnEvent_ConversationCallEstablished);
            ConversationFinishedState.SubscribeTo(OnEvent_ConversationFinished);
            PhoneRegistrationStateChanged.SubscribeTo(OnEvent_RegistrationStateChangedEvent);
            RegistrationRequest.SubscribeTo(OnActivity_RegistrationRequest);
            DisableRegistrationRequest.SubscribeTo(OnActivity_DisableRegistrationRequest);
            RegistrationComplite.SubscribeTo(OnActivity_RegistrationCompleted);
            // Both completion events share one handler, so either one ends the in-progress state.
            DisableRegistrationComplite.SubscribeTo(OnActivity_RegistrationCompleted);
        }

        public void UnsubscribeSelf()
        {
            ConversationCallEstablishedState.UnsubscribeFrom(OnEvent_ConversationCallEstablished);
            ConversationFinishedState.UnsubscribeFrom(OnEvent_ConversationFinished);
            PhoneRegistrationStateChanged.UnsubscribeFrom(OnEvent_RegistrationStateChangedEvent);
            RegistrationRequest.UnsubscribeFrom(OnActivity_RegistrationRequest);
            DisableRegistrationRequest.UnsubscribeFrom(OnActivity_DisableRegistrationRequest);
            RegistrationComplite.UnsubscribeFrom(OnActivity_RegistrationCompleted);
            DisableRegistrationComplite.UnsubscribeFrom(OnActivity_RegistrationCompleted);
        }

        protected override void Dispose(bool disposing)
        {
            if (Disposed) return;

            // dispose managed state (managed objects)
            Cleanup();
            Disposed = true;
        }

        private bool _settingsAreOpeningTheFirstTime = true;
        private PhoneRegistrationState _registrationState;
        /// <summary>
        /// Holds the reason code from the last state-change event; it keeps the enum's default
        /// value until the first event arrives.
        /// </summary>
        private DVSIPRegistrationReasonCode registrationReasonCode;

        private void Activate()
        {
            WellKnownServices.Logger.Debug("RegistrationSettingsViewModel.Activate()");
            Initialize();
        }

        private void Initialize()
        {
            // Cleanup also clears ActivityResultMessage, so each activation starts with no
            // leftover result text.
            Cleanup();

            SubscribeSelf();

            IsActivityInProgress = false;

            // Goes through the property setter so that the memo and the service message match the
            // state read at activation.
            RegistrationState = WellKnownServices.AvPhone.RegistrationState;

            // Settings start disabled during an active conversation; after that the
            // call-established and call-finished events toggle the flag.
            IsRegistrationSettingsEnabled = !WellKnownServices.AvPhone.HasActiveConversation();

            WellKnownServices.RegionManager.RequestNavigate("RegistrationDialogRegion", new Uri("SipManualRegistrationView", UriKind.Relative));

            _settingsAreOpeningTheFirstTime = false;
        }

        private void OnEvent_RegistrationStateChangedEvent(EventArgs e)
        {
            // The old state and the old reason code are captured before being overwritten, because
            // UpdateActivityResultMessage compares against them; the stored code is replaced only
            // after that call.
            var previousState = RegistrationState;
            RegistrationState = (e as PhoneRegistrationStateChangedEventArgs).State;
            UpdateActivityResultMessage(previousState, registrationReasonCode, (e as PhoneRegistrationStateChangedEventArgs).Code);
            registrationReasonCode = (e as PhoneRegistrationStateChangedEventArgs).Code;
        }

        private void Cleanup()
        {
            UnsubscribeSelf();
            ActivityResultMessage = string.Empty;
        }

        private void OnEvent_ConversationCallEstablished(object o)
        {
            IsRegistrationSettingsEnabled = false;
        }

        private void OnEvent_ConversationFinished(object o)
        {
            IsRegistrationSettingsEnabled = true;
        }

        private void OnActivity_RegistrationRequest(object obj)
        {
            HandleRegistrationStateChanged();
        }

        private void OnActivity_DisableRegistrationRequest(object obj)
        {
            HandleRegistrationStateChanged();
        }

        private void HandleRegistrationStateChanged()
        {
            IsActivityInProgress = true;
            ActivityResultMessage = string.Empty;
        }

        private void OnActivity_RegistrationCompleted(object obj)
        {
            IsActivityInProgress = false;
        }

        /// <summary>
        /// For example, NotRegistered with DVSR_NetworkDown shows Bad_Internet_Connection,
        /// Registered with DVSR_Success clears the message, and NotRegistered with any other code
        /// shows RegistrationStatus_Not_Registered. Registering falls into the default case and
        /// clears the message.
        /// </summary>
        private void UpdateActivityResultMessage(PhoneRegistrationState previousState, DVSIPRegistrationReasonCode previousReasonCode, DVSIPRegistrationReasonCode currentReasonCode)
        {
            switch (RegistrationState)
            {
                case PhoneRegistrationState.NotRegistered:
                case PhoneRegistrationState.Registered:

                    switch (currentReasonCode)
                    {
                        case DVSIPRegistrationReasonCode.DVSR_NetworkDown:
                        case DVSIPRegistrationReasonCode.DVSR_DnsConnRefused:
                        case DVSIPRegistrationReasonCode.DVSR_NetworkReset:
                            ActivityResultMessage = Resources.Bad_Internet_Connection;
                            break;
                        case DVSIPRegistrationReasonCode.DVSR_Success:
                            ActivityResultMessage = string.Empty;
                            break;
                        default:
                            // _registrationState already holds the new state here, so this reads
                            // the table entry for NotRegistered or Registered.
                            ActivityResultMessage = _registrationResultMessages[_registrationState];
                            break;
                    }

                    break;
                case PhoneRegistrationState.Disabled:
                    // Keeps a failure message visible: NotRegistered with a non-success code
                    // followed by Disabled leaves the earlier error in place.
                    if (previousState == PhoneRegistrationState.NotRegistered && previousReasonCode != DVSIPRegistrationReasonCode.DVSR_Success)
                        return;

                    ActivityResultMessage = string.Empty;
                    break;
                default:
                    ActivityResultMessage = string.Empty;
                    break;
            }

        }

        private void UpdateRegistrationServiceMessage()
        {
            // For example, Registered sets the "made successfully" text; a later change to
            // Registering finds an empty entry, so that text stays.
            ServiceMessage = string.IsNullOrEmpty(_registrationServiceMessages[_registrationState]) ? ServiceMessage : _registrationServiceMessages[_registrationState];
        }
    }
}
