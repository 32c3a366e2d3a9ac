// Stand-in for the native media engine (MediaEngineLib), a device that is not rebuilt here: a
// plain managed engine that keeps state and raises the engine's events, so that the project's
// own code runs where the COM engine is absent. Compiled into Interop.MediaEngineLib off Windows
// (see README, "Stand-ins"). This file: the endpoint, its networking and SIP registration.
namespace MediaEngineStandIn
{
    using System;
    using System.IO;
    using MediaEngineLib;

    /// <summary>
    /// The engine's endpoint: the objects the model takes from it, and the endpoint events. After
    /// Initialize it reports the devices enumerated, the networking state, whether new calls are
    /// allowed and the ICE state; it reports volume and mute changes, incoming calls, calls
    /// moved into a conference and a HID plugged in by a test.
    /// </summary>
    public sealed class StandInEndpoint : Endpoint
    {
        private readonly StandInMediaEngine _engine;
        private readonly EngineEvent<_IEndpointEvents_OnNetworkingStateEventHandler> _onNetworkingState;
        private readonly EngineEvent<_IEndpointEvents_OnSIPRegistrationStateEventHandler> _onSIPRegistrationState;
        private readonly EngineEvent<_IEndpointEvents_OnDeviceAvailabilityChangedEventHandler> _onDeviceAvailabilityChanged;
        private readonly EngineEvent<_IEndpointEvents_OnDeviceSelectionChangedEventHandler> _onDeviceSelectionChanged;
        private readonly EngineEvent<_IEndpointEvents_OnDeviceEnumerationFinishedEventHandler> _onDeviceEnumerationFinished;
        private readonly EngineEvent<_IEndpointEvents_OnAudioInputVolumeChangedEventHandler> _onAudioInputVolumeChanged;
        private readonly EngineEvent<_IEndpointEvents_OnAudioOutputVolumeChangedEventHandler> _onAudioOutputVolumeChanged;
        private readonly EngineEvent<_IEndpointEvents_OnAudioInputMuteEventHandler> _onAudioInputMute;
        private readonly EngineEvent<_IEndpointEvents_OnAudioOutputMuteEventHandler> _onAudioOutputMute;
        private readonly EngineEvent<_IEndpointEvents_OnIceStateChangedEventHandler> _onIceStateChanged;
        private readonly EngineEvent<_IEndpointEvents_OnIncomingCallEventHandler> _onIncomingCall;
        private readonly EngineEvent<_IEndpointEvents_OnOutgoingCallEventHandler> _onOutgoingCall;
        private readonly EngineEvent<_IEndpointEvents_OnNewCallAllowedStateEventHandler> _onNewCallAllowedState;
        private readonly EngineEvent<_IEndpointEvents_OnCalledIntoConferenceEventHandler> _onCalledIntoConference;
        private readonly EngineEvent<_IEndpointEvents_OnDevicePnpEventEventHandler> _onDevicePnpEvent;

        internal StandInEndpoint(StandInMediaEngine engine)
        {
            _engine = engine;
            var thread = engine.Events;
            _onNetworkingState = new EngineEvent<_IEndpointEvents_OnNetworkingStateEventHandler>(thread);
            _onSIPRegistrationState = new EngineEvent<_IEndpointEvents_OnSIPRegistrationStateEventHandler>(thread);
            _onDeviceAvailabilityChanged = new EngineEvent<_IEndpointEvents_OnDeviceAvailabilityChangedEventHandler>(thread);
            _onDeviceSelectionChanged = new EngineEvent<_IEndpointEvents_OnDeviceSelectionChangedEventHandler>(thread);
            _onDeviceEnumerationFinished = new EngineEvent<_IEndpointEvents_OnDeviceEnumerationFinishedEventHandler>(thread);
            _onAudioInputVolumeChanged = new EngineEvent<_IEndpointEvents_OnAudioInputVolumeChangedEventHandler>(thread);
            _onAudioOutputVolumeChanged = new EngineEvent<_IEndpointEvents_OnAudioOutputVolumeChangedEventHandler>(thread);
            _onAudioInputMute = new EngineEvent<_IEndpointEvents_OnAudioInputMuteEventHandler>(thread);
            _onAudioOutputMute = new EngineEvent<_IEndpointEvents_OnAudioOutputMuteEventHandler>(thread);
            _onIceStateChanged = new EngineEvent<_IEndpointEvents_OnIceStateChangedEventHandler>(thread);
            _onIncomingCall = new EngineEvent<_IEndpointEvents_OnIncomingCallEventHandler>(thread);
            _onOutgoingCall = new EngineEvent<_IEndpointEvents_OnOutgoingCallEventHandler>(thread);
            _onNewCallAllowedState = new EngineEvent<_IEndpointEvents_OnNewCallAllowedStateEventHandler>(thread);
            _onCalledIntoConference = new EngineEvent<_IEndpointEvents_OnCalledIntoConferenceEventHandler>(thread);
            _onDevicePnpEvent = new EngineEvent<_IEndpointEvents_OnDevicePnpEventEventHandler>(thread);
            InstanceUUID = Guid.NewGuid().ToString();
            StandInCalls = new StandInCalls(engine);
            StandInMediaControls = new StandInMediaControls(engine);
            StandInNetworking = new StandInNetworking(engine);
            StandInSIPRegistration = new StandInSIPRegistration(engine);
            StandInRecordingManager = new StandInRecordingManager(engine);
            StandInRecordingNotificationService = new StandInRecordingNotificationService(engine);
            _textHistorySettings = new StandInTextHistorySettings();
        }

        private readonly StandInTextHistorySettings _textHistorySettings;
        internal StandInCalls StandInCalls { get; private set; }
        internal StandInMediaControls StandInMediaControls { get; private set; }
        internal StandInNetworking StandInNetworking { get; private set; }
        internal StandInSIPRegistration StandInSIPRegistration { get; private set; }
        internal StandInRecordingManager StandInRecordingManager { get; private set; }
        internal StandInRecordingNotificationService StandInRecordingNotificationService { get; private set; }

        public Calls Calls { get { return StandInCalls; } }
        public MediaControls MediaControls { get { return StandInMediaControls; } }
        public Networking Networking { get { return StandInNetworking; } }
        public SIPRegistration SIPRegistration { get { return StandInSIPRegistration; } }
        public RecordingManager RecordingManager { get { return StandInRecordingManager; } }
        public RecordingNotificationService RecordingNotificationService { get { return StandInRecordingNotificationService; } }
        public TextHistorySettings TextHistorySettings { get { return _textHistorySettings; } }
        public string InstanceUUID { get; private set; }

        public Settings GetSettings(string settingsKey) { throw new NotSupportedException(); }

        // Called under the engine's lock.
        internal void Start(bool networkAvailable)
        {
            StandInRecordingManager.CreateDefaultRoot();
            _onDeviceEnumerationFinished.Raise(h => h());
            RaiseNetworkingState(networkAvailable, networkAvailable ? DVNetworkingReasonCode.DVN_Success : DVNetworkingReasonCode.DVN_NoNetworkConnections);
            StandInCalls.SetNewCallAllowed(networkAvailable, networkAvailable ? DVNewCallAllowedReasonCode.DVNCA_Success : DVNewCallAllowedReasonCode.DVNCA_NetworkDown, true);
            if (networkAvailable)
            {
                RaiseIceGathered();
            }
        }

        // Called under the engine's lock.
        internal void Stop()
        {
            StandInCalls.EndAll(DVCallReasonCode.DVCRC_Success);
            StandInSIPRegistration.Stop();
            StandInCalls.SetNewCallAllowed(false, DVNewCallAllowedReasonCode.DVNCA_NetworkDown, false);
        }

        // Called under the engine's lock.
        internal void NetworkChanged(bool available)
        {
            RaiseNetworkingState(available, available ? DVNetworkingReasonCode.DVN_Success : DVNetworkingReasonCode.DVN_NoNetworkConnections);
            if (!available)
            {
                StandInCalls.EndAll(DVCallReasonCode.DVCRC_NoConnection);
            }
            StandInCalls.SetNewCallAllowed(available, available ? DVNewCallAllowedReasonCode.DVNCA_Success : DVNewCallAllowedReasonCode.DVNCA_NetworkDown, false);
            StandInSIPRegistration.NetworkChanged(available);
            if (available)
            {
                RaiseIceGathered();
            }
        }

        internal void RaiseNetworkingState(bool active, DVNetworkingReasonCode reason)
        {
            var networking = StandInNetworking;
            string contact = networking.contactURL, secureContact = networking.secureContactURL, proxy = networking.SIPProxy ?? string.Empty;
            var state = active ? DVNetworkingState.NetworkActive : DVNetworkingState.NetworkDown;
            _onNetworkingState.Raise(h => h(state, reason, contact, secureContact, proxy, string.Empty, 0));
        }

        private void RaiseIceGathered()
        {
            // No STUN or TURN server is set, so gathering ends with the host candidates at once.
            _onIceStateChanged.Raise(h => h(DVIceState.DVICE_QUERYING));
            _onIceStateChanged.Raise(h => h(DVIceState.DVICE_COMPLETED));
        }

        internal void RaiseNewCallAllowedState(bool allowed, DVNewCallAllowedReasonCode reason) { _onNewCallAllowedState.Raise(h => h(allowed, reason)); }
        internal void RaiseSIPRegistrationState(DVSIPRegistrationState state, DVSIPRegistrationReasonCode reason, int sipCode) { _onSIPRegistrationState.Raise(h => h(state, reason, sipCode, null, string.Empty)); }
        internal void RaiseIncomingCall(Call call) { _onIncomingCall.Raise(h => h(call, null)); }
        internal void RaiseOutgoingCall(Call call) { _onOutgoingCall.Raise(h => h(call)); }
        internal void RaiseCalledIntoConference(Conference conference, Call call) { _onCalledIntoConference.Raise(h => h(conference, call)); }
        internal void RaiseDeviceSelectionChanged() { _onDeviceSelectionChanged.Raise(h => h()); }
        internal void RaiseDeviceAvailabilityChanged() { _onDeviceAvailabilityChanged.Raise(h => h()); }
        internal void RaiseDevicePnpEvent(bool added, Device device) { _onDevicePnpEvent.Raise(h => h(added, device)); }
        internal void RaiseAudioInputVolumeChanged(int value) { _onAudioInputVolumeChanged.Raise(h => h(value)); }
        internal void RaiseAudioOutputVolumeChanged(int value) { _onAudioOutputVolumeChanged.Raise(h => h(value)); }
        internal void RaiseAudioInputMute(bool muted) { _onAudioInputMute.Raise(h => h(muted)); }
        internal void RaiseAudioOutputMute(bool muted) { _onAudioOutputMute.Raise(h => h(muted)); }

        public event _IEndpointEvents_OnNetworkingStateEventHandler OnNetworkingState { add { _onNetworkingState.Add(value); } remove { _onNetworkingState.Remove(value); } }
        public event _IEndpointEvents_OnSIPRegistrationStateEventHandler OnSIPRegistrationState { add { _onSIPRegistrationState.Add(value); } remove { _onSIPRegistrationState.Remove(value); } }
        public event _IEndpointEvents_OnDeviceAvailabilityChangedEventHandler OnDeviceAvailabilityChanged { add { _onDeviceAvailabilityChanged.Add(value); } remove { _onDeviceAvailabilityChanged.Remove(value); } }
        public event _IEndpointEvents_OnDeviceSelectionChangedEventHandler OnDeviceSelectionChanged { add { _onDeviceSelectionChanged.Add(value); } remove { _onDeviceSelectionChanged.Remove(value); } }
        public event _IEndpointEvents_OnDeviceEnumerationFinishedEventHandler OnDeviceEnumerationFinished { add { _onDeviceEnumerationFinished.Add(value); } remove { _onDeviceEnumerationFinished.Remove(value); } }
        public event _IEndpointEvents_OnAudioInputVolumeChangedEventHandler OnAudioInputVolumeChanged { add { _onAudioInputVolumeChanged.Add(value); } remove { _onAudioInputVolumeChanged.Remove(value); } }
        public event _IEndpointEvents_OnAudioOutputVolumeChangedEventHandler OnAudioOutputVolumeChanged { add { _onAudioOutputVolumeChanged.Add(value); } remove { _onAudioOutputVolumeChanged.Remove(value); } }
        public event _IEndpointEvents_OnAudioInputMuteEventHandler OnAudioInputMute { add { _onAudioInputMute.Add(value); } remove { _onAudioInputMute.Remove(value); } }
        public event _IEndpointEvents_OnAudioOutputMuteEventHandler OnAudioOutputMute { add { _onAudioOutputMute.Add(value); } remove { _onAudioOutputMute.Remove(value); } }
        public event _IEndpointEvents_OnIceStateChangedEventHandler OnIceStateChanged { add { _onIceStateChanged.Add(value); } remove { _onIceStateChanged.Remove(value); } }
        public event _IEndpointEvents_OnIncomingCallEventHandler OnIncomingCall { add { _onIncomingCall.Add(value); } remove { _onIncomingCall.Remove(value); } }
        public event _IEndpointEvents_OnOutgoingCallEventHandler OnOutgoingCall { add { _onOutgoingCall.Add(value); } remove { _onOutgoingCall.Remove(value); } }
        public event _IEndpointEvents_OnNewCallAllowedStateEventHandler OnNewCallAllowedState { add { _onNewCallAllowedState.Add(value); } remove { _onNewCallAllowedState.Remove(value); } }
        public event _IEndpointEvents_OnCalledIntoConferenceEventHandler OnCalledIntoConference { add { _onCalledIntoConference.Add(value); } remove { _onCalledIntoConference.Remove(value); } }
        public event _IEndpointEvents_OnDevicePnpEventEventHandler OnDevicePnpEvent { add { _onDevicePnpEvent.Add(value); } remove { _onDevicePnpEvent.Remove(value); } }

        // Sources the stand-in has nothing behind (H.323, certificates, hook switch, mailbox, CSTA,
        // conference services): never raised.
        public event _IEndpointEvents_OnH323RegistrationStateEventHandler OnH323RegistrationState;
        public event _IEndpointEvents_OnCertificateRetrievalStateEventHandler OnCertificateRetrievalState;
        public event _IEndpointEvents_OnRingingVolumeChangedEventHandler OnRingingVolumeChanged;
        public event _IEndpointEvents_OnOffHookEventHandler OnOffHook;
        public event _IEndpointEvents_OnRedialEventHandler OnRedial;
        public event _IEndpointEvents_OnMailboxStateChangedEventHandler OnMailboxStateChanged;
        public event _IEndpointEvents_OnMailboxUpdateEventHandler OnMailboxUpdate;
        public event _IEndpointEvents_OnMailboxServerChangedEventHandler OnMailboxServerChanged;
        public event _IEndpointEvents_OnIncomingCSTASessionEventHandler OnIncomingCSTASession;
        public event _IEndpointEvents_OnNewConferenceAllowedStateEventHandler OnNewConferenceAllowedState;
        public event _IEndpointEvents_OnIncomingInvitationToConferenceEventHandler OnIncomingInvitationToConference;
        public event _IEndpointEvents_OnConferenceServiceProvisionedEventHandler OnConferenceServiceProvisioned;
    }

    /// <summary>
    /// SIP networking settings. Changing the transport or a port restarts the simulated SIP stack,
    /// which the endpoint reports as a networking reset.
    /// </summary>
    public sealed class StandInNetworking : Networking
    {
        private readonly StandInMediaEngine _engine;
        private string _displayName;
        private int _sipPort = 5060;
        private int _secureSipPort = 5061;
        private DVSIPTransport _transport = DVSIPTransport.DVSIPT_Both;
        private DVSIPSecureTransport _secureTransport = DVSIPSecureTransport.DVSIPST_TLSv10;
        private DVSIPProxyMode _proxyMode = DVSIPProxyMode.DVSPM_UseAutomaticProxy;
        private string _proxy, _proxyUser, _proxyPassword;
        private DVSIPCompatibilityMode _compatibilityMode = DVSIPCompatibilityMode.DVCM_Standard;
        private DVMediaEncryptionPolicy _encryptionPolicy = DVMediaEncryptionPolicy.DVMEP_ENABLE_SRTP_OFFERS | DVMediaEncryptionPolicy.DVMEP_ENABLE_SRTP_ANSWERS;

        internal StandInNetworking(StandInMediaEngine engine)
        {
            _engine = engine;
        }

        public string contactURL { get { lock (_engine.Sync) return Contact("sip:", _sipPort); } }
        public string secureContactURL { get { lock (_engine.Sync) return Contact("sips:", _secureSipPort); } }
        public string SIPDisplayName { get { lock (_engine.Sync) return _displayName; } }
        public DVSIPTransport SIPTransport { get { lock (_engine.Sync) return _transport; } }
        public DVSIPSecureTransport SecureSIPTransport { get { lock (_engine.Sync) return _secureTransport; } }
        public DVSIPProxyMode SIPProxyMode { get { lock (_engine.Sync) return _proxyMode; } }
        public string SIPProxy { get { lock (_engine.Sync) return _proxy; } }
        public string SIPProxyUser { get { lock (_engine.Sync) return _proxyUser; } }
        public string SIPProxyPassword { get { lock (_engine.Sync) return _proxyPassword; } }
        public DVSIPCompatibilityMode SIPCompatibilityMode { get { lock (_engine.Sync) return _compatibilityMode; } set { lock (_engine.Sync) _compatibilityMode = value; } }
        public DVMediaEncryptionPolicy MediaEncryptionPolicy { get { lock (_engine.Sync) return _encryptionPolicy; } set { lock (_engine.Sync) _encryptionPolicy = value; } }

        // The contact carries the user of the address of record once one is set.
        private string Contact(string scheme, int port)
        {
            var user = StandInSIPRegistration.UserOf(_engine.StandInEndpoint.StandInSIPRegistration.SIPAddressOfRecord);
            return scheme + (string.IsNullOrEmpty(user) ? string.Empty : user + "@") + Environment.MachineName + ":" + port;
        }

        public void SetSIPSettings(object SIPDisplayName, object sipPort, object SIPTransport, object MaximumSIPRequestSizeForUDP)
        {
            lock (_engine.Sync)
            {
                if (EngineError.Given(SIPDisplayName))
                {
                    _displayName = (string)SIPDisplayName;
                }
                var restart = false;
                if (EngineError.Given(sipPort) && sipPort != null && Convert.ToInt32(sipPort) != _sipPort)
                {
                    _sipPort = Convert.ToInt32(sipPort);
                    restart = true;
                }
                if (EngineError.Given(SIPTransport) && SIPTransport != null && (DVSIPTransport)SIPTransport != _transport)
                {
                    _transport = (DVSIPTransport)SIPTransport;
                    restart = true;
                }
                Restart(restart);
            }
        }

        public void SetSecureSIPSettings(object secureSIPPort, object SecureSIPTransport, object MediaEncryptionRequired, object SigCompSupported)
        {
            lock (_engine.Sync)
            {
                var restart = false;
                if (EngineError.Given(secureSIPPort) && secureSIPPort != null && Convert.ToInt32(secureSIPPort) != _secureSipPort)
                {
                    _secureSipPort = Convert.ToInt32(secureSIPPort);
                    restart = true;
                }
                if (EngineError.Given(SecureSIPTransport) && SecureSIPTransport != null && (DVSIPSecureTransport)SecureSIPTransport != _secureTransport)
                {
                    _secureTransport = (DVSIPSecureTransport)SecureSIPTransport;
                    restart = true;
                }
                Restart(restart);
            }
        }

        public void SetSIPProxy(object SIPProxyMode, object address, object AlternativeSIPProxy, object user, object password, object DualStack, object SaveCredentials)
        {
            lock (_engine.Sync)
            {
                if (EngineError.Given(SIPProxyMode) && SIPProxyMode != null)
                {
                    _proxyMode = (DVSIPProxyMode)SIPProxyMode;
                }
                if (EngineError.Given(address))
                {
                    _proxy = (string)address;
                }
                if (EngineError.Given(user))
                {
                    _proxyUser = (string)user;
                }
                if (EngineError.Given(password))
                {
                    _proxyPassword = (string)password;
                }
            }
        }

        // Called under the engine's lock.
        private void Restart(bool restart)
        {
            if (restart && _engine.IsInitialized && _engine.IsNetworkAvailable)
            {
                _engine.StandInEndpoint.RaiseNetworkingState(true, DVNetworkingReasonCode.DVN_Reset);
            }
        }

        public void SetPreferredInterface(object PreferredInterface, object UseOtherInterfacesIfPreferredNotAvailable) { throw new NotSupportedException(); }
        public void SetPreferredIpAddressFamily(object addressFamily, object allowUseOtherAddressFamily) { throw new NotSupportedException(); }
        public void SetSIPDefaults(object SIPDisplayName, object sipPort, object SIPTransport, object MaximumSIPRequestSizeForUDP) { throw new NotSupportedException(); }
        public void SetSecureSIPDefaults(object secureSIPPort, object SecureSIPTransport, object EnableBestEffortIncomingTLS, object EnableBestEffortOutgoingTLS) { throw new NotSupportedException(); }
        public void SetH323Settings(object PreferredH323Port, object preferredRASPort) { throw new NotSupportedException(); }
        public void SetH323Enabled(bool enabled) { throw new NotSupportedException(); }
        public void SetRTP(object firstRTPPort, object lastRTPPort, object MaximumRTPPacketSize, object AudioTOS, object VideoTOS, object RtcpTOS) { throw new NotSupportedException(); }
        public void SetRTPDefaults(object firstRTPPort, object lastRTPPort, object MaximumRTPPacketSize, object AudioTOS, object VideoTOS, object RtcpTOS) { throw new NotSupportedException(); }
        public void SetSIPUserAgent(object SIPUserAgent) { throw new NotSupportedException(); }
        public void SetDualVideo(object EnablePeltaNoDualVideo, object FavorPrimaryVideo, object EnableBfcp) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// SIP registration. Enable registers with the registrar that SetSIPRegistration set:
    /// DV_Registering then DV_Registered; with no address of record or no registrar it reports
    /// DV_NotRegistered with the reason; Disable reports DV_RegistrationDisabled.
    /// </summary>
    public sealed class StandInSIPRegistration : SIPRegistration
    {
        private readonly StandInMediaEngine _engine;
        private bool _enabled;
        private string _aor, _registrar, _user, _password;

        internal StandInSIPRegistration(StandInMediaEngine engine)
        {
            _engine = engine;
        }

        public bool IsEnabled { get { lock (_engine.Sync) return _enabled; } }
        public string SIPAddressOfRecord { get { lock (_engine.Sync) return _aor; } }
        public string SIPRegistrarURL { get { lock (_engine.Sync) return _registrar; } }
        public string SIPRegistrarUser { get { lock (_engine.Sync) return _user; } }
        public string SIPRegistrarPassword { get { lock (_engine.Sync) return _password; } }

        /// <summary>The user part of a SIP address ("sip:alice@example.org" gives "alice").</summary>
        internal static string UserOf(string address)
        {
            if (string.IsNullOrEmpty(address) || address.IndexOf('@') < 0)
            {
                return null;
            }
            var user = address.Substring(0, address.IndexOf('@'));
            return user.Substring(user.IndexOf(':') + 1);
        }

        public void SetSIPRegistration(object sipAOR, object SIPRegistrarURL, object user, object password, object UserName, object DisplayName, object ExpireLength, object RegisterNow, object SaveCredentials, object privateKey, object clientCertificate)
        {
            lock (_engine.Sync)
            {
                if (EngineError.Given(sipAOR))
                {
                    _aor = (string)sipAOR;
                }
                if (EngineError.Given(SIPRegistrarURL))
                {
                    _registrar = (string)SIPRegistrarURL;
                }
                if (EngineError.Given(user))
                {
                    _user = (string)user;
                }
                if (EngineError.Given(password))
                {
                    _password = (string)password;
                }
                if (EngineError.Given(RegisterNow) && RegisterNow != null && Convert.ToBoolean(RegisterNow) && _enabled)
                {
                    Register();
                }
            }
        }

        public void Enable()
        {
            lock (_engine.Sync)
            {
                _enabled = true;
                Register();
            }
        }

        public void Disable()
        {
            lock (_engine.Sync)
            {
                _enabled = false;
                _engine.StandInEndpoint.RaiseSIPRegistrationState(DVSIPRegistrationState.DV_RegistrationDisabled, DVSIPRegistrationReasonCode.DVSR_Success, 0);
            }
        }

        public void RegisterNow() { throw new NotSupportedException(); }

        // Called under the engine's lock.
        private void Register()
        {
            var endpoint = _engine.StandInEndpoint;
            if (!_engine.IsInitialized || !_engine.IsNetworkAvailable)
            {
                endpoint.RaiseSIPRegistrationState(DVSIPRegistrationState.DV_NotRegistered, DVSIPRegistrationReasonCode.DVSR_NetworkDown, 0);
            }
            else if (string.IsNullOrEmpty(_aor))
            {
                endpoint.RaiseSIPRegistrationState(DVSIPRegistrationState.DV_NotRegistered, DVSIPRegistrationReasonCode.DVSR_AORNotDefined, 0);
            }
            else if (string.IsNullOrEmpty(_registrar))
            {
                // With no registrar the domain of the address of record would be looked up, and no
                // name server answers here.
                endpoint.RaiseSIPRegistrationState(DVSIPRegistrationState.DV_Registering, DVSIPRegistrationReasonCode.DVSR_Success, 0);
                endpoint.RaiseSIPRegistrationState(DVSIPRegistrationState.DV_NotRegistered, DVSIPRegistrationReasonCode.DVSR_DnsLookupFailure, 0);
            }
            else
            {
                endpoint.RaiseSIPRegistrationState(DVSIPRegistrationState.DV_Registering, DVSIPRegistrationReasonCode.DVSR_Success, 0);
                endpoint.RaiseSIPRegistrationState(DVSIPRegistrationState.DV_Registered, DVSIPRegistrationReasonCode.DVSR_Success, 200);
            }
        }

        // Called under the engine's lock.
        internal void NetworkChanged(bool available)
        {
            if (_enabled)
            {
                if (available)
                {
                    Register();
                }
                else
                {
                    _engine.StandInEndpoint.RaiseSIPRegistrationState(DVSIPRegistrationState.DV_NotRegistered, DVSIPRegistrationReasonCode.DVSR_NetworkDown, 0);
                }
            }
        }

        // Called under the engine's lock.
        internal void Stop()
        {
            if (_enabled)
            {
                _engine.StandInEndpoint.RaiseSIPRegistrationState(DVSIPRegistrationState.DV_NotRegistered, DVSIPRegistrationReasonCode.DVSR_Success, 0);
            }
        }
    }

    /// <summary>Where the text history is saved, and whether it is saved by itself.</summary>
    public sealed class StandInTextHistorySettings : TextHistorySettings
    {
        private readonly string _defaultRoot = Path.Combine(Path.GetTempPath(), "MediaEngineStandIn", "TextHistory");
        private string _root;
        private bool _autosave;

        public bool IsAutosaveEnabled { get { lock (this) return _autosave; } set { lock (this) _autosave = value; } }
        public string DefaultHistoryRoot { get { return _defaultRoot; } }
        public string HistoryRoot { get { lock (this) return _root ?? _defaultRoot; } set { lock (this) _root = value; } }
    }
}
