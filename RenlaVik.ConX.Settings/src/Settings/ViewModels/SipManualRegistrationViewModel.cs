/*
 * Backs a settings page where SIP account details are entered by hand and phone registration is
 * started or stopped. Each editable property validates its value and, when the value changes,
 * writes it to the global configuration under a fixed key. Initialize reads those same keys back
 * when the page is activated. Activation first unsubscribes and then subscribes to aggregator
 * events and to the AvPhone service events, so activating again does not stack handlers. Leaving
 * the page or disposing only unsubscribes. Registration flags are refreshed from the AvPhone
 * service when its events fire, and they decide whether the registration button and the fields are
 * enabled.
 */
namespace RenlaVik.ConX.Settings.ViewModels
{
    using System;
    using System.Globalization;
    using System.Security;
    using System.ComponentModel.Composition;
    using System.ComponentModel.DataAnnotations;
    using Prism.Regions;
    using Prism.Commands;
    using Utils;
    using Assets.Helpers;
    using Infrastructure;
    using Infrastructure.Interfaces;
    using Infrastructure.Activity;
    using Infrastructure.Events;
    using Activities;
    using Model;
    using Model.Config;
    using MediaEngineLib;


    /// <summary>
    /// The class is exported under a named contract as INavigationAware. WellKnownServices and
    /// Config are filled by composition, so they must be set before any navigation, command or
    /// property setter runs.
    /// </summary>
    [Export("SipManualRegistrationViewModel", typeof(INavigationAware))]
    public class SipManualRegistrationViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        /// <summary>
        /// Compared, ignoring letter case, with the end of the text typed into ProxyServer.
        /// </summary>
        private const string SipsPrefix = "sips:";
        /// <summary>
        /// Mirrors the AvPhone registration state. It is refreshed by state-change and
        /// registration-complete events and set to false after a successful disable.
        /// </summary>
        private bool _isRegistered;
        /// <summary>
        /// These three flags together decide IsRegistraionButtonEnabled.
        /// </summary>
        private bool _isAvPhoneReady;
        private bool _isNetworkDown;
        private bool _isRegisteringNow;
        /// <summary>
        /// The backing fields start empty, but Initialize can set them to null when a configuration
        /// key is missing or does not hold a string, because the values are read with "as string".
        /// </summary>
        private string _sipAddress = string.Empty;
        private string _userName = string.Empty;
        private string _password = string.Empty;
        private string _registrar = string.Empty;
        private string _proxyServer = string.Empty;
        private string _port = string.Empty;

        /// <summary>
        /// Commands are created once and live as long as the object. Their handlers use
        /// WellKnownServices and Config, which exist only after composition.
        /// </summary>
        public SipManualRegistrationViewModel()
        {
            RegistrationCommand = new DelegateCommand(OnCommand_Registration);
            StopRegistrationCommand = new DelegateCommand(OnCommand_StopRegistration);
            ClearAllFieldsCommand = new DelegateCommand(OnCommand_ClearAllFields);
        }

        /// <summary>
        /// The finalizer goes through the same Dispose(bool) as explicit disposal, so it also
        /// unsubscribes from events.
        /// </summary>
        ~SipManualRegistrationViewModel()
        {
            Dispose(false);
        }

        #region INavigationAware

        public override void OnNavigatedTo(NavigationContext nc)
        {
            // Whether Activate runs for this navigation is decided by the base ConditionalInvoke,
            // given the context and the "DummyView" name.
            ConditionalInvoke(Activate, nc, "DummyView");
        }

        public override void OnDisappearing()
        {
            // Only the subscriptions are dropped here; the field values stay in memory and in
            // configuration.
            Cleanup();
        }

        #endregion INavigationAware

        #region IEventSubscriber

        /// <summary>
        /// Aggregator handlers are marshalled to the UI thread so the bound properties they set
        /// change there. The AvPhone handlers are plain .NET event handlers and run on whatever
        /// thread raises them.
        /// </summary>
        public void SubscribeSelf()
        {
            RegistrationComplete.SubscribeTo(OnEvent_RegistrationComplete, Prism.Events.ThreadOption.UIThread);
            SettingsPanelClosed.SubscribeTo(OnEvent_SettingsPanelClosed, Prism.Events.ThreadOption.UIThread);
            PhoneRegistrationStateChanged.SubscribeTo(OnEvent_RegistrationStateChangedEvent, Prism.Events.ThreadOption.UIThread);

            RegistrationComplite.SubscribeTo(OnActivity_RegistrationComplite, Prism.Events.ThreadOption.UIThread);
            DisableRegistrationComplite.SubscribeTo(OnActivity_DisableRegistrationComplite, Prism.Events.ThreadOption.UIThread);

            WellKnownServices.AvPhone.StateChangedEvent += AvPhone_StateChangedEvent;
            WellKnownServices.AvPhone.NetworkingStateChangedEvent += AvPhone_NetworkingStateChangedEvent;
        }

        /// <summary>
        /// Initialize calls this before subscribing, so on the first activation it runs with
        /// nothing attached. Removing a handler that is not attached from a C# event does nothing.
        /// </summary>
        public void UnsubscribeSelf()
        {
            RegistrationComplete.UnsubscribeFrom(OnEvent_RegistrationComplete);
            SettingsPanelClosed.UnsubscribeFrom(OnEvent_SettingsPanelClosed);
            PhoneRegistrationStateChanged.UnsubscribeFrom(OnEvent_RegistrationStateChangedEvent);

            RegistrationComplite.UnsubscribeFrom(OnActivity_RegistrationComplite);
            DisableRegistrationComplite.UnsubscribeFrom(OnActivity_DisableRegistrationComplite);

            WellKnownServices.AvPhone.StateChangedEvent -= AvPhone_StateChangedEvent;
            WellKnownServices.AvPhone.NetworkingStateChangedEvent -= AvPhone_NetworkingStateChangedEvent;
        }

        #endregion IEventSubscriber

        #region Imports

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        [Import("GlobalConfigService")]
        public IGlobalConfigService Config { get; set; }

        #endregion Imports

        #region Properties

        [Required(ErrorMessageResourceType = typeof(Assets.Properties.Resources), ErrorMessageResourceName = "RegistrationURI_Validation_Text", AllowEmptyStrings = false)]
        [AORValidation(ErrorMessageResourceType = typeof(Assets.Properties.Resources), ErrorMessageResourceName = "Invalid_Sip_Address")]
        public string SipAddress
        {
            get
            {
                return _sipAddress;
            }
            set
            {
                // Validation runs before SetProperty, so errors are recorded for the incoming
                // value even when it equals the current one and no change is raised.
                ValidateProperty(value, "SipAddress");

                // Configuration is written only on a real change, under the key Initialize reads
                // back.
                if (SetProperty(ref _sipAddress, value, "SipAddress"))
                {
                    Config.Update("SIPAddressOfRecord", value);
                }
            }
        }

        [Required(ErrorMessageResourceType = typeof(Assets.Properties.Resources), ErrorMessageResourceName = "RegistrationUserName_Validation_Text", AllowEmptyStrings = false)]
        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                ValidateProperty(value, "UserName");

                if (SetProperty(ref _userName, value, "UserName"))
                {
                    Config.Update("SIPRegistrarUser", value);
                }
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                // Password has no validation attribute. It is stored encrypted rather than as
                // plain text.
                if (SetProperty(ref _password, value, "Password"))
                {
                    using (var securePasswordString = value.ToSecureString())
                    {
                        try
                        {
                            // An encryption or update failure is logged and swallowed. The field
                            // keeps the new value while the stored password stays as it was.
                            Config.Update("SIPRegistrarP", securePasswordString.EncryptString());
                        }
                        catch (Exception ex)
                        {
                            WellKnownServices.Logger?.Exception(ex);
                        }
                    }
                }
            }
        }

        [Required(ErrorMessageResourceType = typeof(Assets.Properties.Resources), ErrorMessageResourceName = "RegistrationRegistrarURI_Validation_Text", AllowEmptyStrings = false)]
        [SipHostAddressValidation(ErrorMessageResourceType = typeof(Assets.Properties.Resources), ErrorMessageResourceName = "Invalid_Registrar")]
        public string Registrar
        {
            get
            {
                return _registrar;
            }
            set
            {
                ValidateProperty(value, "Registrar");

                if (SetProperty(ref _registrar, value, "Registrar"))
                {
                    Config.Update("SIPRegistrarURL", value);
                }
            }
        }


        public string ProxyServer
        {
            get
            {
                return _proxyServer;
            }
            set
            {
                const string sip = "sip:";

                // A value ending in ':' is ignored unless that colon completes a "sip:" or "sips:"
                // scheme, in any letter case. For example, "SIP:" and "sips:" are accepted,
                // "host:" is dropped and the old value kept, and "host:5060" is accepted because
                // it no longer ends in ':'.
                if (value != null && value.EndsWith(":") && !value.EndsWith(sip, true, CultureInfo.InvariantCulture)
                    && !value.EndsWith(SipsPrefix, true, CultureInfo.InvariantCulture))
                {
                    return;    // /// скипаем ввод ':' пока не введен протокол /////////////
                }

                if (SetProperty(ref _proxyServer, value, "ProxyServer"))
                {
                    Config.Update("SIPProxyAddress", value);
                }
            }
        }

        [PortValidation(ErrorMessageResourceType = typeof(Assets.Properties.Resources), ErrorMessageResourceName = "Syntax_Validation_Number")]
        public string Port
        {
            get
            {
                return _port;
            }
            set
            {
                // Unlike SipAddress, UserName and Registrar, Port has no Required attribute, only
                // the port format check.
                ValidateProperty(value, "Port");

                if (SetProperty(ref _port, value, "Port"))
                {
                    Config.Update("SIPProxyPort", value);
                }
            }
        }

        public bool IsRegistered
        {
            get
            {
                return _isRegistered;
            }
            private set
            {
                SetProperty(ref _isRegistered, value, "IsRegistered");
            }
        }

        public bool IsRegisteringNow
        {
            get
            {
                return _isRegisteringNow;
            }
            set
            {
                SetProperty(ref _isRegisteringNow, value, "IsRegisteringNow");
                // The computed button state is raised even when SetProperty reports no change.
                // IsNetworkDown and IsAvPhoneReady do the same.
                RaisePropertyChanged("IsRegistraionButtonEnabled");
            }
        }

        public bool IsNetworkDown
        {
            get
            {
                return _isNetworkDown;
            }
            set
            {
                SetProperty(ref _isNetworkDown, value, "IsNetworkDown");
                RaisePropertyChanged("IsRegistraionButtonEnabled");
            }
        }

        public bool IsAvPhoneReady
        {
            get
            {
                return _isAvPhoneReady;
            }
            set
            {
                SetProperty(ref _isAvPhoneReady, value, "IsAvPhoneReady");
                RaisePropertyChanged("IsRegistraionButtonEnabled");
            }
        }

        public bool IsFieldsEditable
        {
            get
            {
                // Read live from AvPhone, with no backing field. Bindings refresh only when
                // IsFieldsEditable is raised, which happens in
                // OnEvent_RegistrationStateChangedEvent and Initialize.
                return !WellKnownServices.AvPhone.IsRegistered() && !WellKnownServices.AvPhone.IsRegistering();
            }
        }

        public bool IsRegistraionButtonEnabled
        {
            get
            {
                // For example, with the phone ready, the network up and no registration running,
                // this is true. A registration in progress makes it false.
                return !IsRegisteringNow && IsAvPhoneReady && !IsNetworkDown;
            }
        }

        #endregion Properties

        #region Commands

        public DelegateCommand RegistrationCommand { get; }

        public DelegateCommand StopRegistrationCommand { get; }

        public DelegateCommand ClearAllFieldsCommand { get; }

        #endregion Commands

        #region Implementation

        protected override void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls unsubscribe only once.
            if (!Disposed)
            {
                // will manually unsubscribe
                Cleanup();

                Disposed = true;
            }
        }

        private void AvPhone_StateChangedEvent(object sender, EventArgs e)
        {
            CheckIsAvPhoneReady();
        }

        private void AvPhone_NetworkingStateChangedEvent(object sender, EventArgs e)
        {
            // Only NetworkDown counts as down; any other networking state re-enables the button.
            IsNetworkDown = (e as NetworkingStateChangedEventArgs).State == DVNetworkingState.NetworkDown;
        }

        private void CheckIsAvPhoneReady()
        {
            IsAvPhoneReady = WellKnownServices.AvPhone.IsReady();
        }

        /// <summary>
        /// Fires each time registration state changed.
        /// </summary>
        private void OnEvent_RegistrationStateChangedEvent(EventArgs e)
        {
            // Both flags are read fresh from the service; the event argument is not used.
            IsRegisteringNow = WellKnownServices.AvPhone.IsRegistering();
            IsRegistered = WellKnownServices.AvPhone.IsRegistered();

            RaisePropertyChanged("IsFieldsEditable");
        }


        private bool UserIsRegisteringNow()
        {
            return WellKnownServices.AvPhone.IsRegistering();
        }

        private void Activate()
        {
            WellKnownServices.Logger.Debug("SipManualRegistrationViewModel.Activate()");
            Initialize();
        }

        private void Initialize()
        {
            // Cleanup comes before SubscribeSelf so that a second activation does not attach every
            // handler twice.
            Cleanup();

            SubscribeSelf();

            CheckIsAvPhoneReady();
            IsRegistered = WellKnownServices.AvPhone.IsRegistered();
            IsRegisteringNow = WellKnownServices.AvPhone.IsRegistering();
            // Assumed up until the next networking event reports otherwise.
            IsNetworkDown = false;

            // Values are loaded through the property setters, so each one is validated and written
            // back to configuration only if it differs from the current field.
            SipAddress = Config.Get("SIPAddressOfRecord") as string;
            UserName = Config.Get("SIPRegistrarUser") as string;
            Registrar = Config.Get("SIPRegistrarURL") as string;
            ProxyServer = Config.Get("SIPProxyAddress") as string;
            Port = Config.Get("SIPProxyPort") as string;

            var encryptedPassword = Config.Get("SIPRegistrarP") as string;

            // A missing or empty stored password clears the field. Otherwise it is decrypted to a
            // SecureString and converted back to text for the binding.
            if (!string.IsNullOrEmpty(encryptedPassword))
            {
                using (var securePassword = SecureIt.DecryptString(encryptedPassword))
                {
                    Password = securePassword.ToInsecureString();
                }
            }
            else
            {
                Password = string.Empty;
            }

            // Clears the errors raised while loading, so a freshly opened page with empty stored
            // fields shows no errors.
            ClearValidationErrors();

            RaisePropertyChanged("IsFieldsEditable");
        }

        private void Cleanup()
        {
            UnsubscribeSelf();
        }

        private void OnCommand_ClearAllFields()
        {
            // Clearing goes through the setters, so each empty value is also saved to
            // configuration. The required-field errors this raises are then cleared.
            SipAddress = string.Empty;
            UserName = string.Empty;
            Password = string.Empty;
            Registrar = string.Empty;
            ProxyServer = string.Empty;
            Port = string.Empty;

            ClearValidationErrors();

            // Every clear also requests unregistration, with no provisioning data.
            DisableRegistrationRequest.PublishRequest(null);
        }

        private void OnCommand_Registration()
        {
            // One button serves three cases: during registration it does nothing, when registered
            // it unregisters, and otherwise it registers.
            if (WellKnownServices.AvPhone.IsRegistering())
            {
                return;
            }
            else if (WellKnownServices.AvPhone.IsRegistered())
            {
                DisableRegistrationRequest.PublishRequest(PreparingProvisionedData());
            }
            else
            {
                // Registration is requested only when the whole view model validates. The
                // manual-attempt flag is stored before the request is published.
                if (!TryValidateViewModel()) return;

                Config.Update("LastRegistrationAttemptTypeIsManual", true);

                RegistrationRequest.PublishRequest(PreparingProvisionedData());
            }
        }

        private void OnCommand_StopRegistration()
        {
            DisableRegistrationRequest.PublishRequest(null);
        }

        private ProvisionData PreparingProvisionedData()
        {
            // True when the transport is Tcp or Udp. The helper gets true only if
            // AvPhone.BestEffort is also set; for example, Udp with BestEffort false passes false.
            var isH323Enabled = WellKnownServices.AvPhone.SipTransport.Equals(PhoneSipTransport.Tcp) || WellKnownServices.AvPhone.SipTransport.Equals(PhoneSipTransport.Udp);
            var dataToProv = ProvisioningDataHelper.GetProvisionDataFromSettings(Config, isH323Enabled && WellKnownServices.AvPhone.BestEffort);

            return dataToProv;
        }

        private void OnEvent_RegistrationComplete(object o)
        {
            // Only IsRegistered is refreshed here; IsRegisteringNow and IsFieldsEditable wait for
            // the registration-state event.
            IsRegistered = WellKnownServices.AvPhone.IsRegistered();
        }

        private void OnEvent_SettingsPanelClosed(object o)
        {
            // Errors are dropped when the settings panel closes, so they are not shown when it
            // reopens.
            ClearValidationErrors();
        }

        private void OnActivity_RegistrationComplite(ICompliteParams e)
        {
            // If a registration attempt reports an exception but the phone still reports
            // registered, registration is disabled. Wait blocks the UI thread, where this handler
            // is subscribed, until that activity finishes.
            if (e.Exception != null)
            {
                if (WellKnownServices.AvPhone.IsRegistered())
                {
                    new DisableRegistrationActivity(WellKnownServices, null).Execute(null, null).Wait();
                }
            }
        }

        private void OnActivity_DisableRegistrationComplite(ICompliteParams e)
        {
            // Only a successful disable clears IsRegistered; a failed one leaves it unchanged.
            if (e.Exception == null)
            {
                IsRegistered = false;
            }
        }

        #endregion Implementation
    }
}
