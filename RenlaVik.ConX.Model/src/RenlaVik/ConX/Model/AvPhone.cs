/*
 * Wraps the media engine's endpoint as the application's phone. Most properties read or write the
 * endpoint's networking, SIP registration and media controls directly. Each engine callback in the
 * callbacks region logs and posts its work through the _disp wrapper, then raises one of the
 * phone's events from there. The phone holds two conversation slots, an active and an incoming
 * one, and one state handler on both moves a waiting incoming call into the active slot once the
 * active call finishes. State goes to Initializing while the mode changes and becomes Ready once
 * the engine reports that a new call is allowed. One preview texture is shared by every key that
 * captures it and is let go when the last key releases it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Linq;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Model.DataSharing;
using MediaEngineLib;
using Call = MediaEngineLib.Call;

namespace RenlaVik.ConX.Model
{
    public partial class AvPhone : IAvPhone, IDisposable
    {
        #region Constructors & Destructors

        /// <summary>
        /// Starts with auto escalation on and incoming calls off. The settings object made here is
        /// the one PhoneSettings refills and returns on each read.
        /// </summary>
        public AvPhone(System.Windows.Threading.Dispatcher disp, ILogger logger)
        {
            AutoEscalationMode = true;

            _disp = new Dispatcher(disp);
            _logger = logger;
            _dataSharingTargets = new Targets();
            Profile = Resources.DefaultProfileName;
            IsIncomingCallsEnabled = false;
            _phoneSettings = new PhoneSettings();
        }

        /// <summary>
        /// The finalizer passes false, so the forced collection in Dispose(bool) is skipped on the
        /// finalizer thread.
        /// </summary>
        ~AvPhone()
        {
            Dispose(false);
        }

        #endregion


        #region Implementation of IDisposable
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// The Disposed flag makes a second call do nothing. The engine reference is released and
        /// cleared after Terminate has run.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                Terminate();

                if (_mediaEngine != null)
                {
                    // ReleaseComObject is only valid on a runtime-callable wrapper, so a non-COM
                    // engine object is simply dropped.
                    if (Marshal.IsComObject(_mediaEngine))
                        Marshal.ReleaseComObject(_mediaEngine);
                    _mediaEngine = null;
                    // Only an explicit Dispose forces a full collection and waits for pending
                    // finalizers. Doing this from the finalizer thread would make that thread wait
                    // on its own queue.
                    if (disposing)
                    {
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                }

                // This is set even when there was no engine, so a later call skips Terminate as
                // well.
                Disposed = true;
            }
        }

        #region IAvPhone implementation
        /// <summary>
        /// Activate runs on a thread-pool thread through Task.Run, so any exception it throws
        /// reaches the caller only through the returned task.
        /// </summary>
        public Task ActivateAsync(PhoneMode mode, bool audioOnly, string profile, string licenseString, PhoneSipTransport? sipTransport)
        {
            return Task.Run(() => Activate(mode, audioOnly, profile, licenseString, sipTransport));
        }

        /// <summary>
        /// Creates the engine call for the URI and wraps it as the new active conversation. The
        /// phone's state handler is hooked to it, so its finishing is seen by
        /// _activeConversation_StateChangedEvent.
        /// </summary>
        public IAvConversation Dial(string userName, string uri, bool audioOnly,
            bool isMicMute, bool isVideoMute)
        {
            // Dialing needs State to be Ready. Any other state throws before the engine is
            // touched.
            if (_state != PhoneState.Ready)
            {
                throw new InvalidOperationException("AvPhone not Ready");
            }

            try
            {
                var call = _endpoint.Calls.CreateNewCall(uri);
                // Whether video is offered follows the phone-wide _audioOnly flag. The audioOnly
                // argument is only passed on to the conversation and used for its video mute.
                call.OfferVideo = !_audioOnly;
                call.OfferText = _offerText;
                IAvConversation conversation = new AvConversation(_disp.Get(), _logger, _endpoint, call, userName, uri, AutoEscalationMode, audioOnly);
                // The video mute choice is kept on the phone, because the Mode and AudioOnly
                // setters later reuse it for StartCallsWithVideoMuteOn.
                _videoMute = isVideoMute;
                conversation.MicMute = isMicMute;
                _activeConversation = conversation;
                // Whatever conversation held the active slot before is replaced here without
                // unhooking it.
                _activeConversation.StateChangedEvent += _activeConversation_StateChangedEvent;
                // An audio-only call never starts video-muted. For example, audioOnly false with
                // isVideoMute true gives true, and audioOnly true gives false whatever the mute
                // is.
                _activeConversation.StartCallsWithVideoMuteOn = !audioOnly && _videoMute;

                _logger.Info("AvPhone.Dial() - Succeeded");
                return conversation;
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
                // The engine error is logged, and the caller gets a new exception carrying only a
                // resource message. One specific HResult selects the network-down text and any
                // other selects the generic dialing error.
                throw new Exception(ex.HResult == unchecked((int)0x80040201) ? Resources.CreateCall_Error_NetworkDown_Text
                    : Resources.Dialing_CreateCall_Error);
            }
        }

        /// <summary>
        /// Only AvDevice instances reach the engine; any other IAvDevice implementation is ignored.
        /// </summary>
        public void SetPreferredDevice(IAvDevice device)
        {
            var dev = device as AvDevice;

            // The && binds tighter than ||, so this reads as: null, or an Unknown-typed device
            // while in ShareAndView mode. An Unknown device in a video mode is still passed on.
            if (dev == null || dev.Type == DeviceType.Unknown && Mode == PhoneMode.ShareAndView)
            {
                return;
            }

            _mediaControls.SetPreferredDevice(AvDevice.TranslateType(dev.Type), dev.LowLevelDevice);

            // An audio output chosen here also becomes the ringing device, so ringing and call
            // audio use the same output.
            if (dev.Type == DeviceType.AudioOutput)
            {
                _mediaControls.SetPreferredRingingDevice(dev.LowLevelDevice);
            }
        }

        /// <summary>
        /// Each call wraps the engine's current preferred device in a new AvDevice. It gives null
        /// when none is set or when the type is not one of the three listed.
        /// </summary>
        public IAvDevice GetPreferredDevice(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.AudioInput:
                    return _mediaControls.PreferredAudioInput == null ? null : new AvDevice(_mediaControls.PreferredAudioInput);

                case DeviceType.VideoInput:
                    return _mediaControls.PreferredVideoInput == null ? null : new AvDevice(_mediaControls.PreferredVideoInput);

                case DeviceType.AudioOutput:
                    return _mediaControls.PreferredAudioOutput == null ? null : new AvDevice(_mediaControls.PreferredAudioOutput);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Engine failures are logged and then rethrown unchanged. StopRinging below does the same.
        /// </summary>
        public void StartRinging()
        {
            try
            {
                _mediaControls.StartRinging();
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
                throw;
            }
        }

        public void StopRinging()
        {
            try
            {
                _mediaControls.StopRinging();
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
                throw;
            }
        }

        /// <summary>
        /// Errors from the engine are logged and swallowed, so a failed registration does not throw
        /// to the caller and shows up only through the registration callbacks or the log.
        /// </summary>
        public void Register(string displayName,string registrarUserName, string userAOR, string password, string registrarUri)
        {
            try
            {
                // An empty display name is passed as null rather than as an empty string.
                _endpoint.Networking.SetSIPSettings(string.IsNullOrEmpty(displayName) ? null : displayName);

                // Credentials are saved only when a password is given. RegisterNow is false
                // because registration starts through Enable below.
                _endpoint.SIPRegistration.SetSIPRegistration(
                    userAOR,
                    registrarUri,
                    registrarUserName,
                    password == null ? null : password,
                    UserName: null,
                    DisplayName: null,
                    ExpireLength: null,
                    RegisterNow: false,
                    SaveCredentials: password != null);

                // Enabling after the settings are stored makes the engine register with the values
                // just set.
                _endpoint.SIPRegistration.Enable();

            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
            }
        }

        /// <summary>
        /// After registration is disabled the proxy goes back to automatic mode, the same mode
        /// OnStateChanged sets when the phone becomes Ready without registration.
        /// </summary>
        public void DisableRegistration()
        {
            try
            {
                _endpoint.SIPRegistration.Disable();
                SetupProxy(DVSIPProxyMode.DVSPM_UseAutomaticProxy);
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
            }
        }

        /// <summary>
        /// An empty address, or one that is only the scheme "sip:", is sent as null. Credentials
        /// are saved only when a password is given.
        /// </summary>
        public void SetupProxy(DVSIPProxyMode mode, string address = null, string user = null, string password = null)
        {
            _endpoint.Networking.SetSIPProxy(mode,
                address: string.IsNullOrEmpty(address) || address == "sip:" ? null : address,
                user: user,
                password: password,
                DualStack: false,
                SaveCredentials: password != null);
        }

        /// <summary>
        /// This does nothing until the media controls exist.
        /// </summary>
        public void SetInputVideoOrientation(InputVideoOrientation orientation)
        {
            if (_mediaControls == null)
            {
                return;
            }

            // A0 maps to portrait, A90 to landscape-left, A180 to portrait upside down and A270 to
            // landscape-right. Any other value leaves the engine's orientation as it was.
            switch (orientation)
            {
                case InputVideoOrientation.A0:
                    _mediaControls.Orientation = DVOrientation.DVO_Portrait;
                    break;

                case InputVideoOrientation.A90:
                    _mediaControls.Orientation = DVOrientation.DVO_LandscapeLeft;
                    break;

                case InputVideoOrientation.A180:
                    _mediaControls.Orientation = DVOrientation.DVO_PortraitUpsideDown;
                    break;

                case InputVideoOrientation.A270:
                    _mediaControls.Orientation = DVOrientation.DVO_LandscapeRight;
                    break;
            }
        }

        /// <summary>
        /// The only blur strength the phone ever requests.
        /// </summary>
        private const int _blurLevel = 1;
        public bool IsBlurBackground
        {
            get { return _isBlurBackground; }

            // Turning blur off goes through DisablePersonify, which also clears any background
            // image. Turning blur on leaves _imageBackground as it is.
            set
            {
                if (value)
                {
                    _mediaControls.EnablePersonifyBlur(_blurLevel);
                }
                else
                {
                    DisablePersonify();
                }
                _isBlurBackground = value;
            }
        }

        public string ImageBackground
        {
            get { return _imageBackground; }

            set
            {
                // A non-null value enables the image background. Null disables both the image and
                // the blur through DisablePersonify.
                if (value != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(value);
                    string NEW_text = Encoding.UTF8.GetString(bytes);
                    _mediaControls.EnablePersonifyBackground(NEW_text);
                }
                else
                {
                    DisablePersonify();
                }
                _imageBackground = value;
            }
        }

        /// <summary>
        /// Resets both cached effect fields before telling the engine, so IsBlurBackground and
        /// ImageBackground read false and null afterwards.
        /// </summary>
        public void DisablePersonify() { 
            _imageBackground = null;
            _isBlurBackground = false;
            _mediaControls.DisablePersonify(); 
        }

        /// <summary>
        /// The engine is asked only once; the answer is cached in _isPersonifySupported for all
        /// later reads.
        /// </summary>
        public bool IsPersonifySupported => (bool)(this._isPersonifySupported ?? (this._isPersonifySupported = new bool?(this._mediaControls.IsPersonifySupported())));

        /// <summary>
        /// Hands out one shared 320 by 240 preview texture per phone, counted by keys under a lock.
        /// The AttachedEvent handler is subscribed only for the first key; for every later key it
        /// is called at once with the existing texture.
        /// </summary>
        public IAvD3DTexture CapturePreviewVideoTarget(string key, EventHandler AttachedEvent)
        {
            lock(_sideoTargetSynkObject)
            {
                // The first key creates the texture and assigns it through PreviewVideoTarget,
                // whose setter attaches it to the media controls.
                if(_videotargetKeys.Count == 0)
                {
                    _videotargetKeys.Add(key);
                    IAvD3DTexture target = _videoTargetFactory.CreateD3DTextureTarget(320, 240);
                    target.AttachedEvent += AttachedEvent;
                    PreviewVideoTarget = target;
                    return PreviewVideoTarget;
                }
                else
                {
                    // Keys are unique, so capturing twice under the same key counts once and one
                    // release frees it.
                    if (!_videotargetKeys.Contains(key))
                    {
                        _videotargetKeys.Add(key);
                    }
                    // A later caller is called back with the texture that is already attached,
                    // since it will not see that texture's own attach event.
                    AttachedEvent(PreviewVideoTarget,new EventArgs());
                    return PreviewVideoTarget;
                }
            }
        }

        /// <summary>
        /// Removing an unknown key changes nothing. Only when the last key goes is the target
        /// cleared, which detaches it from the engine through the PreviewVideoTarget setter.
        /// </summary>
        public void ReleasePreviewVideoTarget(string key)
        {
            lock (_sideoTargetSynkObject)
            {
                _videotargetKeys.Remove(key);
                if (_videotargetKeys.Count == 0 && PreviewVideoTarget != null)
                {
                    PreviewVideoTarget = null;
                }
            }
        }
        #endregion
        #region  Class Properties

        public string Profile { get; set; }

        public bool IsIncomingCallsEnabled { get; set; }

        public string AcceptAsUserWithName { get; set; }

        public IAvConversation ActiveConversation
        {
            get { return _activeConversation; }
        }

        public IAvConversation IncomingConversation
        {
            get { return _incomingConversation; }
        }

        // Gets the phone URI that can be used to reach this phone. This is derived from the phone SIP registration information.
        public string ContactURI
        {
            get
            {
                return _endpoint == null ? string.Empty : _endpoint.Networking.contactURL;
            }
        }

        public string SecureContactURI
        {
            get
            {
                return _endpoint == null ? string.Empty : _endpoint.Networking.secureContactURL;
            }
        }

        /// <summary>
        /// Each read refills the one cached settings object from the endpoint and returns that same
        /// instance. Without an endpoint it returns whatever values the object last held.
        /// </summary>
        public IAvPhoneSettings PhoneSettings
        {
            get
            {
                if (_endpoint != null)
                {
                    _phoneSettings.IsSIPRegistrationEnabled = _endpoint.SIPRegistration.IsEnabled;
                    _phoneSettings.SIPUserName = _endpoint.SIPRegistration.SIPRegistrarUser;
                    _phoneSettings.SIPAor = _endpoint.SIPRegistration.SIPAddressOfRecord.GetDisplayName();
                    _phoneSettings.SIPRegistrarUrl = _endpoint.SIPRegistration.SIPRegistrarURL.GetDisplayName();
                    _phoneSettings.SIPRegistrarPassword = _endpoint.SIPRegistration.SIPRegistrarPassword;
                    _phoneSettings.SIPProxyUrl = _endpoint.Networking.SIPProxy.GetDisplayName();
                    _phoneSettings.SIPProxyUserName = _endpoint.Networking.SIPProxyUser;
                    _phoneSettings.SIPProxyPassword = _endpoint.Networking.SIPProxyPassword;
                    _phoneSettings.DisplayName = _endpoint.Networking.SIPDisplayName;

                    // Only the three known engine modes are mapped; any other leaves SIPProxyMode
                    // at its previous value.
                    switch (_endpoint.Networking.SIPProxyMode)
                    {
                        case DVSIPProxyMode.DVSPM_NoProxy:
                            _phoneSettings.SIPProxyMode = ProxyMode.None;
                            break;

                        case DVSIPProxyMode.DVSPM_UseAutomaticProxy:
                            _phoneSettings.SIPProxyMode = ProxyMode.Auto;
                            break;

                        case DVSIPProxyMode.DVSPM_UseConfiguredProxy:
                            _phoneSettings.SIPProxyMode = ProxyMode.Manual;
                            break;
                    }
                }

                return _phoneSettings;
            }
        }

        public string SIPRegistrarUser
        {
            get { return _endpoint.SIPRegistration.SIPRegistrarUser; }
        }

        public string Registrar
        {
            get { return _endpoint.SIPRegistration.SIPRegistrarURL.RemovePrefix(); }
        }

        public bool AutoEscalationMode { get; set; }

        public ITargets DataSharingTargets
        {
            get { return _dataSharingTargets; }
        }

        public ILogger Logger
        {
            get { return _logger; }
        }

        public Byte[] InMemoryLogCompressed
        {
            get
            {
                return _mediaEngine?.DebugLogging.InMemoryLogCompressed as Byte[];
            }
        }

        /// <summary>
        /// Changing the mode reconfigures SIP compatibility and the simulated devices while State
        /// is Initializing. Setting the current mode again does nothing.
        /// </summary>
        public PhoneMode Mode
        {
            get
            {
                return _phoneMode;
            }
            set
            {
                if (_phoneMode != value)
                {
                    // The phone leaves Ready first, so Dial refuses calls during the switch.
                    State = PhoneState.Initializing;
                    var networking = _endpoint.Networking;
                    // Share-and-view simulates camera, microphone and speaker, and every call
                    // starts video-muted.
                    if (value == PhoneMode.ShareAndView)
                    {
                        networking.SIPCompatibilityMode = DVSIPCompatibilityMode.DVCM_PresentationOnly;
                        simulateDevices(true, true, true);
                        _mediaControls.StartCallsWithVideoMuteOn = true;
                    }
                    else
                    {
                        networking.SIPCompatibilityMode = DVSIPCompatibilityMode.DVCM_Standard;

                        // For an audio-only phone only the camera is simulated and calls start
                        // video-muted. Otherwise real devices come back and the stored _videoMute
                        // decides.
                        if (!_audioOnly)
                        {
                            simulateDevices(false, false, false);
                            _mediaControls.StartCallsWithVideoMuteOn = _videoMute;
                        }
                        else
                        {
                            simulateDevices(true, false, false);
                            _mediaControls.StartCallsWithVideoMuteOn = true;
                        }
                    }
                    // The field changes only after simulateDevices has run, so SetPreferredDevice
                    // inside it still sees the old mode while preferred devices are restored.
                    _phoneMode = value;

                    // If the engine does not allow a new call yet, State stays Initializing until
                    // _endpoint_OnNewCallAllowedState reports success and sets Ready.
                    if (_endpoint.Calls.IsNewCallAllowed)
                    {
                        State = PhoneState.Ready;
                    }
                }
            }
        }

        /// <summary>
        /// Each transport choice is split into the engine's plain transport and its secure (TLS)
        /// transport. The getter reads them back through QuerySipTransport.
        /// </summary>
        public PhoneSipTransport SipTransport
        {
            get
            {
                return QuerySipTransport();
            }
            set
            {
                var networking = _endpoint.Networking;
                var secureTransport = DVSIPSecureTransport.DVSIPST_Disabled;
                var transport = DVSIPTransport.DVSIPT_None;

                // For example, Tcp becomes TCP with TLS disabled and reads back as Tcp. Tls
                // becomes no plain transport with TLSv10 and reads back as Tls.
                switch (value)
                {
                    case PhoneSipTransport.Tls:
                        secureTransport = DVSIPSecureTransport.DVSIPST_TLSv10;
                        transport = DVSIPTransport.DVSIPT_None;
                        break;
                    case PhoneSipTransport.Tcp:
                        secureTransport = DVSIPSecureTransport.DVSIPST_Disabled;
                        transport = DVSIPTransport.DVSIPT_TCP;
                        break;
                    case PhoneSipTransport.Udp:
                        secureTransport = DVSIPSecureTransport.DVSIPST_Disabled;
                        transport = DVSIPTransport.DVSIPT_UDP;
                        break;
                    case PhoneSipTransport.Both:
                        secureTransport = DVSIPSecureTransport.DVSIPST_Disabled;
                        transport = DVSIPTransport.DVSIPT_Both;
                        break;
                    // Unknown and All both turn on TLS and both plain transports. That pair
                    // matches no specific branch in QuerySipTransport, so it reads back as All.
                    case PhoneSipTransport.Unknown:
                    case PhoneSipTransport.All:
                        secureTransport = DVSIPSecureTransport.DVSIPST_TLSv10;
                        transport = DVSIPTransport.DVSIPT_Both;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(value), value, null);
                }

                try
                {
                    // Media encryption and SigComp are required exactly when TLS is on. Engine
                    // errors are logged, not thrown, but an out-of-range value has already thrown
                    // above.
                    var isTls = secureTransport != DVSIPSecureTransport.DVSIPST_Disabled;

                    networking.SetSIPSettings(SIPTransport: transport);
                    networking.SetSecureSIPSettings(SecureSIPTransport: secureTransport,
                        MediaEncryptionRequired: isTls, SigCompSupported: isTls);
                }
                catch (Exception ex)
                {
                    _logger.Exception(ex);
                }
            }
        }

        /// <summary>
        /// Setting the same value again does nothing. Otherwise the simulated devices and the
        /// starting video mute follow the new value, as in the Mode setter.
        /// </summary>
        public bool AudioOnly
        {
            get
            {
                return _audioOnly;
            }
            set
            {
                if (_audioOnly == value)
                {
                    return;
                }
                // In share-and-view all devices are already simulated, so only the flag is stored.
                // The Mode setter applies it when the phone leaves that mode.
                if (_phoneMode != PhoneMode.ShareAndView)
                {
                    if (!value) 
                    {
                        simulateDevices(false, false, false);
                        _mediaControls.StartCallsWithVideoMuteOn = _videoMute;
                    }
                    else 
                    {
                        simulateDevices(true, false, false);
                        _mediaControls.StartCallsWithVideoMuteOn = true;
                    }
                }
                _audioOnly = value;
            }
        }

        public bool TextOffer
        {
            get { return _offerText; }
            set { _offerText = value; }
        }

        /// <summary>
        /// The state changes, and StateChangedEvent fires, only when the value really changes.
        /// </summary>
        public PhoneState State
        {
            get { return _state; }
            private set
            {
                if (_state != value)
                {
                    _state = value;
                    OnStateChanged();
                }
            }
        }

        public DVIceState IceState
        {
            get { return _iceState; }
        }

        public PhoneRegistrationState RegistrationState
        {
            get { return _registrationState; }
        }

        /// <summary>
        /// Without an endpoint this is NetworkDown. Otherwise the engine's code is looked up by
        /// indexer in the static table, so it must be one of its five keys.
        /// </summary>
        public NewConversationAllowedReasonCode NewConversationAllowedReasonCode
        {
            get { return _endpoint == null? NewConversationAllowedReasonCode.NetworkDown : _coversationAllowedReasnCode[_endpoint.Calls.ReasonCode];}
        }

        public bool IsNewConversationAllowed
        {
            get { return _endpoint != null && _endpoint.Calls.IsNewCallAllowed; }
        }

        public DVNewCallAllowedReasonCode Code
        {
            get;
            private set;
        }

        /// <summary>
        /// Each read wraps the engine's current device in a new AvDevice, and gives null when the
        /// endpoint, its media controls or the device is missing. The same holds for the three
        /// properties below.
        /// </summary>
        public IAvDevice ActiveVideoInputDevice
        {
            get { return _endpoint?.MediaControls?.ActiveVideoInput == null ? null : new AvDevice(_endpoint.MediaControls.ActiveVideoInput); }
        }

        public IAvDevice ActiveAudioInputDevice
        {
            get { return _endpoint?.MediaControls?.ActiveAudioInput == null ? null : new AvDevice(_endpoint.MediaControls.ActiveAudioInput); }
        }

        public IAvDevice ActiveAudioOutputDevice
        {
            get { return _endpoint?.MediaControls?.ActiveAudioOutput == null ? null : new AvDevice(_endpoint.MediaControls.ActiveAudioOutput); }
        }

        public IAvDevice ActiveAudioRingingDevice
        {
            get { return _endpoint?.MediaControls?.ActiveRingingDevice == null ? null : new AvDevice(_endpoint.MediaControls.ActiveRingingDevice); }
        }

        /// <summary>
        /// Before the media controls exist this is null, not an empty list. After that, each read
        /// builds a new list of new wrappers, as do the two lists below.
        /// </summary>
        public IList<IAvDevice> VideoInputDevices
        {
            get
            {
                if (_mediaControls == null)
                {
                    return null;
                }

                return _mediaControls.AvailableVideoInputDevices.Cast<Device>().Select(dev => new AvDevice(dev)).Cast<IAvDevice>().ToList();
            }
        }

        public IList<IAvDevice> AudioInputDevices
        {
            get
            {
                if (_mediaControls == null)
                {
                    return null;
                }

                return _mediaControls.AvailableAudioInputDevices.Cast<Device>().Select(dev => new AvDevice(dev)).Cast<IAvDevice>().ToList();
            }
        }

        public IList<IAvDevice> AudioOutputDevices
        {
            get
            {
                if (_mediaControls == null)
                {
                    return null;
                }

                return _mediaControls.AvailableAudioOutputDevices.Cast<Device>().Select(dev => new AvDevice(dev)).Cast<IAvDevice>().ToList();
            }
        }

        public int AudioInputVolume
        {
            get
            {
                return _mediaControls.AudioInputVolume;
            }
            set
            {
                _mediaControls.AudioInputVolume = value;
            }
        }

        public int AudioOutputVolume
        {
            get
            {
                return _mediaControls.AudioOutputVolume;
            }
            set
            {
                _mediaControls.AudioOutputVolume = value;
            }
        }

        public bool AcousticEchoCancellation
        {
            get
            {
                return _mediaControls.AcousticEchoCancellation;
            }
            set
            {
                _mediaControls.AcousticEchoCancellation = value;
            }
        }

        public bool MicrophoneGainControl
        {
            get
            {
                return _mediaControls.MicrophoneGainControl;
            }
            set
            {
                _mediaControls.MicrophoneGainControl = value;
            }
        }

        public bool EnableAudioInputLevel
        {
            get
            {
                return _mediaControls.EnableAudioInputLevel;
            }
            set
            {
                _mediaControls.EnableAudioInputLevel = value;
            }
        }

        public bool OptimizeDataSharing
        {
            get { return _mediaControls.OptimizeDataSharing; }
            set { _mediaControls.OptimizeDataSharing = value; }
        }

        public bool CropVideoTo16X9
        {
            get { return _mediaControls.CropVideoTo16X9; }
            set { _mediaControls.CropVideoTo16X9 = value; }
        }

        public bool CameraMirror
        {
            get { return _mediaControls.CameraMirror; }
            set { _mediaControls.CameraMirror = value; }
        }

        /// <summary>
        /// Moves the engine's preview from one texture to another. The old one is unhooked and told
        /// it is detaching before the new one is stored, handed to the engine, told it is attached
        /// and hooked.
        /// </summary>
        private IAvD3DTexture PreviewVideoTarget
        {
            get
            {
                return _previewVideoTarget;
            }

            set
            {
                // Unsubscribing first keeps handlers from the old texture from reaching the phone
                // after it is replaced.
                if (_previewVideoTarget != null)
                {
                    _previewVideoTarget_Unsubscribe();
                    _previewVideoTarget.OnDetaching();
                }

                _previewVideoTarget = value;
                // The engine is given the texture's low-level target, or null when the preview is
                // cleared.
                _mediaControls.PreviewVideoTarget = value == null ? null : value.LowLevelTarget;

                if (_previewVideoTarget != null)
                {
                    _previewVideoTarget.OnAttached();
                    _previewVideoTarget.DetachedEvent += _previewVideoTarget_DetachedEvent;
                    _previewVideoTarget.VideoSource.IsFrontBufferAvailableChanged += VideoSource_IsFrontBufferAvailableChanged;
                }
            }
        }

        /// <summary>
        /// The engine draws into the preview only while the texture's front buffer is available,
        /// and gets null while it is not.
        /// </summary>
        private void VideoSource_IsFrontBufferAvailableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _mediaControls.PreviewVideoTarget = _previewVideoTarget.VideoSource.IsFrontBufferAvailable ? _previewVideoTarget.LowLevelTarget : null;
        }

        private void _previewVideoTarget_Unsubscribe()
        {
            if(_previewVideoTarget?.VideoSource != null)
            {
                _previewVideoTarget.VideoSource.IsFrontBufferAvailableChanged -= VideoSource_IsFrontBufferAvailableChanged;
            }
            _previewVideoTarget.DetachedEvent -= _previewVideoTarget_DetachedEvent;
        }

        /// <summary>
        /// A detach raised by the texture unhooks it and stops the engine preview. The
        /// _previewVideoTarget reference itself is left for ReleasePreviewVideoTarget to clear.
        /// </summary>
        private void _previewVideoTarget_DetachedEvent(object sender, EventArgs e)
        {
            _previewVideoTarget_Unsubscribe();
            if (_mediaControls != null)
            {
                _mediaControls.PreviewVideoTarget = null;
            }
        }

        public IVideoFrameConsumer PreviewVideoFrameConsumer
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public Int64 AudioInputLevel => _mediaControls.AudioInputLevel;

        public bool BestEffort
        {
            get
            {
                return IsBestEffort();
            }
            set
            {
                SetBestEffort(value);
            }
        }

        /// <summary>
        /// Gives -1 when there is no engine or licensing object.
        /// </summary>
        public int LicensingDaysLeft
        {
            get
            {
                return _mediaEngine == null || _mediaEngine.Licensing == null ? -1 : _mediaEngine.Licensing.DaysLeft;
            }
        }

        /// <summary>
        /// Gives LicensingFailure without an engine or licensing object. Otherwise the engine
        /// status is mapped by ToPhoneLicensingStatus.
        /// </summary>
        public PhoneLicensingStatus LicensingStatus
        {
            get
            {
                return _mediaEngine == null || _mediaEngine.Licensing == null ? PhoneLicensingStatus.LicensingFailure : _mediaEngine.Licensing.Status.ToPhoneLicensingStatus();
            }
        }

        public string DefaultStorageRoot
        {
            get
            {
                return _endpoint.RecordingManager.GetDefaultStorageRoot();
            }
        }

        /// <summary>
        /// Each read makes a new wrapper around the endpoint's manager, which the state handler
        /// below disposes through its using block.
        /// </summary>
        public IAvRecordingManager RecordingManager
        {
            get
            {
                var manager = _endpoint.RecordingManager;
                return new AvRecordingManager(_disp.Get(), _logger, manager);
            }
        }

        public IAvTextHistorySettings TextHistorySettings
        {
            get
            {
                var avTextHistory = _endpoint.TextHistorySettings;
                return new AvTextHistorySettings(_disp, _logger, avTextHistory);
            }
        }

        public IAvVideoTargetFactory VideoTargetFactory
        {
            get { return _videoTargetFactory; }
        }

        public string MEVersion
        {
            get { return _mediaEngine.Version; }
        }

        public string MEInstanceID
        {
            get { return _mediaEngine.Endpoint.InstanceUUID; }
        }

        #endregion

        #region Events

        public event EventHandler StateChangedEvent;
        public event EventHandler IncomingCallEvent;
        public event EventHandler RegistrationStateChangedEvent;
        public event EventHandler AudioInputVolumeChangedEvent;
        public event EventHandler AudioOutputVolumeChangedEvent;
        public event EventHandler DeviceAvailabilityChangedEvent;
        public event EventHandler DevicePnpEvent;
        public event EventHandler ActiveCallFinishedEvent;
        public event EventHandler IncomingCallFinishedEvent;
        public event EventHandler RecordingStateChangedEvent;
        public event EventHandler NetworkingStateChangedEvent;
        public event EventHandler DeviceEnumerationFinishedEvent;
        public event EventHandler NewCallAllowedStateEvent;
        public event EventHandler IceStateChanged;
        #endregion

        #region Event Handlers

        /// <summary>
        /// On becoming Ready with an endpoint, the proxy goes to automatic mode if SIP registration
        /// is off, and the video target factory is made. The event carries the last reason code
        /// from _endpoint_OnNewCallAllowedState.
        /// </summary>
        private void OnStateChanged()
        {
            if (State == PhoneState.Ready &&
                _endpoint != null)
            {
                // A phone without registration gets the automatic proxy, the same mode
                // DisableRegistration sets.
                if (!_endpoint.SIPRegistration.IsEnabled)
                {
                    _endpoint.Networking.SetSIPProxy(DVSIPProxyMode.DVSPM_UseAutomaticProxy, null, null, null, null, false, false);
                }
                // The factory is made once, on the first Ready, so VideoTargetFactory stays null
                // until then.
                if (_videoTargetFactory == null)
                {
                    _videoTargetFactory = new AvVideoTargetFactory(_mediaControls.VideoTargetFactory);
                }
            }
            StateChangedEvent?.Invoke(this,
                new PhoneStateChangedEventArgs
                {
                    State = State,
                    Code = _code
                });
        }

        private void OnRegistrationStateChanged(DVSIPRegistrationReasonCode reasonCode)
        {
            RegistrationStateChangedEvent?.Invoke(this,
                new PhoneRegistrationStateChangedEventArgs
                {
                    State = RegistrationState,
                    Code = reasonCode
                });
        }

        private void OnAudioInputVolumeChanged(long newValue)
        {
            AudioInputVolumeChangedEvent?.Invoke(this, new VolumeChangedEventArgs { Value = newValue });
        }

        private void OnAudioOutputVolumeChanged(long newValue)
        {
            AudioOutputVolumeChangedEvent?.Invoke(this, new VolumeChangedEventArgs { Value = newValue });
        }

        /// <summary>
        /// Listeners get null event arguments here and in OnDeviceEnumerationFinished.
        /// </summary>
        private void OnDeviceAvailabilityChanged()
        {
            DeviceAvailabilityChangedEvent?.Invoke(this, null);
        }

        private void OnDevicePnpEvent(bool added, Device dev)
        {
            DevicePnpEvent?.Invoke(this,
                new DevicePnpEventArgs
                {
                    IsAdded = added,
                    Device = new AvDevice(dev)
                });
        }

        private void OnDeviceEnumerationFinished()
        {
            DeviceEnumerationFinishedEvent?.Invoke(this, null);
        }

        private void OnIceStateChanged(DVIceState nState)
        {
            IceStateChanged?.Invoke(this,
                new IceStateChangedEventArgs
                {
                    NewState = nState
                });
        }

        private void OnNewCallAllowedState(bool newState, NewConversationAllowedReasonCode reasonCode)
        {
            NewCallAllowedStateEvent?.Invoke(this,
                new NewCallAllowedStateEventArgs
                {
                    NewState = newState,
                    ReasonCode = reasonCode
                });
        }

        private void OnRecordingStateChangedEvent(object recorder, RecordingSessionState state, ReasonCode reasonCode)
        {
            RecordingStateChangedEvent?.Invoke(this,
                new RecordingStateChangedEventArgs
                {
                    Recorder = recorder,
                    State = state,
                    Reason = reasonCode
                });
        }

        private void OnNetworkingStateChangedEvent(DVNetworkingState state, DVNetworkingReasonCode reason, string contact, string scontact, string proxy)
        {
            NetworkingStateChangedEvent?.Invoke(this,
                new NetworkingStateChangedEventArgs
                {
                    State = state,
                    Reason = reason,
                    Contact = contact,
                    SContact = scontact,
                    Proxy = proxy
                });
        }

        /// <summary>
        /// Places an engine call that arrived in the free conversation slot, or rejects it. A
        /// WebRTC presentation call and any call arriving while either slot is in a transition
        /// state are refused.
        /// </summary>
        private void OnIncomingCall(Call pCall, object pConference)
        {
            // This call kind is refused with SIP status 403 before any conversation object is made
            // for it.
            if(pCall.SubType == SIPSubType.SIP_WEBRTC_PRESENTATION)
            {
                _logger.Warning("An incoming call with WebRTC Presentation is not supported and will be rejected");
                pCall.Refuse(403);
                return;
            }

            var call = new AvConversation(_disp.Get(), _logger, _endpoint, pCall, pConference as Conference, AcceptAsUserWithName);


            // With no live active call (phone not Ready, or the active call null or finished) the
            // new call takes the active slot.
            if (this.HasntActiveConversation())
            {
                _activeConversation = call;
                _activeConversation.StateChangedEvent += _activeConversation_StateChangedEvent;
            }
            else
            {
                // A ringing call is AcceptPending, which counts as a transition state. So while
                // one call rings, a second is rejected with BusyHere; InTransitionState is false
                // on null, so an empty incoming slot does not block.
                if (_activeConversation.InTransitionState() || _incomingConversation.InTransitionState())
                {
                    _logger.Warning("Has conversation in transition state. The incoming call  will be rejected");
                    call.Reject(ConversationStatusCode.BusyHere);
                    return;
                }
                // With an established active call and no pending incoming call, the new call waits
                // in the incoming slot under the same state handler.
                _incomingConversation = call;
                _incomingConversation.StateChangedEvent += _activeConversation_StateChangedEvent;
            }

            IncomingCallEvent?.Invoke(this,
                                       new IncomingCallEventArgs
                                       {
                                           Conversation = call
                                       });
        }

        /// <summary>
        /// Shared by both slots; only a Finished state matters. When the active call finishes, a
        /// waiting AcceptPending incoming call is moved into the active slot and offered as
        /// ConversationToStart. An incoming call that finishes just empties its slot.
        /// </summary>
        void _activeConversation_StateChangedEvent(object sender, EventArgs e)
        {
            var stateChange = e as ConversationStateChangedEventArgs;

            // While an incoming call is still ringing, changes are ignored until the active call
            // has finished. For example, active Established and incoming AcceptPending: the active
            // call hanging up passes this check, but a hold on it does not.
            if (_incomingConversation.InTransitionState() && !_activeConversation.IsFinished())
            {
                return;
            }

            // Any state other than Finished changes nothing in the slots.
            if (stateChange.State != ConversationState.Finished)
            {
                return;
            }

            // Senders are matched by reference against the two slots.
            if (sender == _activeConversation)
            {
                IAvConversation conversationToStart = null;

                // The handler is moved from the finished call to the promoted one, so the old call
                // raises nothing more here.
                if (_incomingConversation != null && _incomingConversation.State == ConversationState.AcceptPending)
                {
                    conversationToStart = _incomingConversation;
                    _activeConversation.StateChangedEvent -= _activeConversation_StateChangedEvent;
                    _activeConversation = _incomingConversation;
                    _activeConversation.StateChangedEvent += _activeConversation_StateChangedEvent;
                    _incomingConversation = null;
                }
                else
                {
                    _activeConversation = null;
                }


                // ConversationToStart is null when no incoming call was waiting.
                ActiveCallFinishedEvent?.Invoke(this,
                    new ActiveCallFinishedEventArgs
                    {
                        ConversationToStart = conversationToStart
                    });

                // A call that rang with no other call up is the active one; when it finishes before
                // it is answered (its StateEx, updated after this event, still says accepting), the
                // incoming call has finished too.
                if ((sender as IAvConversation).StateEx == ConversationStateEx.AcceptingEx)
                {
                    IncomingCallFinishedEvent?.Invoke(this, null);
                }

                // Every local recording still running is stopped and disposed once the active call
                // ends.
                using (RecordingManager)
                {
                    foreach (var session in RecordingManager.QuerySessions(RecordingSessionState.Recording))
                    {
                        session.Stop();
                        session.Dispose();
                    }
                }
            }
            else if (sender == _incomingConversation)
            {
                // The finished incoming call is unhooked and dropped; the active call stays as it
                // was.
                _incomingConversation.StateChangedEvent -= _activeConversation_StateChangedEvent;
                _incomingConversation = null;
                IncomingCallFinishedEvent?.Invoke(this, null);
            }
        }

        #endregion
        #region Callbacks Handlers
        /// <summary>
        /// The log line is written on the engine's thread, and the state change is posted through
        /// _disp.
        /// </summary>
        private void _endpoint_OnNewCallAllowedState(bool newState, DVNewCallAllowedReasonCode reasonCode)
        {
            _logger.Trace($"AvPhone._endpoint_OnNewCallAllowedState() - State = {newState}, Reason = {reasonCode}");

            _disp.BeginInvoke(() =>
            {
                // The engine's code is looked up by indexer, so it must be one of the five keys in
                // _coversationAllowedReasnCode. The mapped code is kept for the next state event.
                _code = _coversationAllowedReasnCode[reasonCode];

                if (newState && reasonCode == DVNewCallAllowedReasonCode.DVNCA_Success)
                {
                    State = PhoneState.Ready;
                }
                else if (State != PhoneState.Initializing && !newState && reasonCode == DVNewCallAllowedReasonCode.DVNCA_Success)
                {
                    // Losing permission leads to NotReady only with a Success reason and outside
                    // Initializing, so a mode switch in progress stays Initializing. Other reasons
                    // leave State as it is.
                    State = PhoneState.NotReady;
                }
                // Listeners hear every report, including those that changed no state.
                OnNewCallAllowedState(newState, _code);
            });
        }

        /// <summary>
        /// This and the other device, ICE and volume callbacks are dropped while the phone is still
        /// Uninitialized.
        /// </summary>
        private void _endpoint_OnDeviceAvailabilityChanged()
        {
            _disp.BeginInvoke(() =>
            {
                _logger.Trace("AvPhone._endpoint_OnDeviceAvailabilityChanged()");

                if (_state == PhoneState.Uninitialized)
                {
                    return;
                }

                OnDeviceAvailabilityChanged();
            });
        }

        private void _endpoint_DevicePnpEventEvent(bool added, Device dev)
        {
            _disp.BeginInvoke(() =>
            {
                _logger.Trace("AvPhone.DevicePnpEventEvent()");

                if (_state == PhoneState.Uninitialized)
                {
                    return;
                }

                this.OnDevicePnpEvent(added, dev);
            });
        }

        private void _endpoint_OnDeviceEnumerationFinished()
        {
            _disp.BeginInvoke(() =>
            {
                _logger.Trace("AvPhone.OnDeviceEnumerationFinished()");

                if (_state == PhoneState.Uninitialized)
                {
                    return;
                }

                OnDeviceEnumerationFinished();
            });
        }

        private void _endpoint_OnIceStateChanged(DVIceState nState)
        {
            _logger.Trace($"AvPhone.OnIceStateChanged({nState})");
            
            _disp.BeginInvoke(() =>
            {
                _logger.Trace($"Invoke AvPhone.OnIceStateChanged({nState})");

                if (_state == PhoneState.Uninitialized)
                {
                    return;
                }

                _iceState = nState;
                OnIceStateChanged(nState);
            });
        }

        /// <summary>
        /// The engine's int volume is widened to the long carried by VolumeChangedEventArgs.
        /// </summary>
        private void _endpoint_OnAudioOutputVolumeChanged(int newVal)
        {
            _disp.BeginInvoke(new Action<int>((int v) =>
           {
               if (_state == PhoneState.Uninitialized)
               {
                   return;
               }

               OnAudioOutputVolumeChanged(v);
           }), newVal);
        }

        private void _endpoint_OnAudioInputVolumeChanged(int newVal)
        {
            _disp.BeginInvoke(new Action<int>((int v) =>
            {
                if (_state == PhoneState.Uninitialized)
                {
                    return;
                }

                OnAudioInputVolumeChanged(v);
            }), newVal);
        }

        /// <summary>
        /// The trace reads the call on the engine's thread. Placing or rejecting the call happens
        /// in the posted OnIncomingCall.
        /// </summary>
        private void _endpoint_OnIncomingCall(Call pCall, object pConference)
        {
            _logger.Trace($"AvPhone._endpoint_OnIncomingCall() - State = {pCall.State}, HAS VIDEO = {pCall.HasVideo}");

            _disp.BeginInvoke(new Action<Call, object>((call, conf) =>
            {
                OnIncomingCall(call, conf);
            }), pCall, pConference);
        }

        /// <summary>
        /// The SIP response code is handed to the posted action, but only the state and reason
        /// reach the event. The certificate and STS URI are not passed on.
        /// </summary>
        private void _endpoint_OnSIPRegistrationState(DVSIPRegistrationState newState, DVSIPRegistrationReasonCode reasonCode, int sipResponseCode, ICertificate pCertificate, string stsURI)
        {
            _disp.BeginInvoke(new Action<DVSIPRegistrationState, DVSIPRegistrationReasonCode, int>((state, rc, src) =>
            {
                _logger.Trace($"AvPhone._endpoint_OnSIPRegistrationState() - State = {state}, Reason = {rc}");

                // An engine state other than the three mapped ones is reported as Disabled.
                PhoneRegistrationState registrationState = PhoneRegistrationState.Disabled;

                switch (state)
                {
                    case DVSIPRegistrationState.DV_Registering:
                        registrationState = PhoneRegistrationState.Registering;
                        break;

                    case DVSIPRegistrationState.DV_Registered:
                        registrationState = PhoneRegistrationState.Registered;
                        break;

                    case DVSIPRegistrationState.DV_NotRegistered:
                        registrationState = PhoneRegistrationState.NotRegistered;
                        break;
                }

                _registrationState = registrationState;

                OnRegistrationStateChanged(rc);
            }), newState, reasonCode, sipResponseCode);
        }

        /// <summary>
        /// Reported only while there is an active conversation. The recorder passed on is that
        /// conversation's participant with the engine participant's ID.
        /// </summary>
        private void _recordingNotificationService_OnParticipantRecordingStateChanged(Participant part, DVRecordingSessionState session_state, DVRSSReasonCode reason_code)
        {
            _disp.BeginInvoke(new Action<Participant, DVRecordingSessionState, DVRSSReasonCode>((participant, state, code) =>
            {
                _logger.Trace("AvPhone._recordingNotificationService_OnParticipantRecordingSt ateChanged()");

                if (_activeConversation != null)
                {
                    // SingleOrDefault gives null when no participant matches and throws when more
                    // than one does.
                    var ap = _activeConversation.FetchAllParticipants()
                        .Where(i => i.Id == participant.ID)
                        .SingleOrDefault();

                    OnRecordingStateChangedEvent(ap, AvRecordingSession.RecordingSessionStateMap[state],
                        AvRecordingSession.ToReasonCode(reason_code));
                }
            }), part, session_state, reason_code);
        }

        /// <summary>
        /// Reported only when the call's ID matches the active conversation's call, with the
        /// conversation itself as the recorder.
        /// </summary>
        private void _recordingNotificationService_OnRemoteEndpointRecordingStateChanged(Call p2p_call, DVRecordingSessionState session_state, DVRSSReasonCode reason_code)
        {
            _disp.BeginInvoke(new Action<Call, DVRecordingSessionState, DVRSSReasonCode>((call, state, code) =>
            {
                _logger.Trace("AvPhone._recordingNotificationService_OnRemoteEndpointRecordingStateChanged()");

                if (_activeConversation != null && _activeConversation.LowLevelCall.CallID == p2p_call.CallID)
                {
                    OnRecordingStateChangedEvent(_activeConversation, AvRecordingSession.RecordingSessionStateMap[state],
                        AvRecordingSession.ToReasonCode(reason_code));
                }
            }), p2p_call, session_state, reason_code);
        }

        /// <summary>
        /// The engine session is matched to its AvRecordingSession through a new recording manager
        /// wrapper, and that session is the recorder.
        /// </summary>
        private void _recordingNotificationService_OnLocalRecordingStateChanged(RecordingSession session, DVRecordingSessionState session_state, DVRSSReasonCode reason_code)
        {
            _disp.BeginInvoke(new Action<RecordingSession, DVRecordingSessionState, DVRSSReasonCode>((s, state, code) =>
            {
                _logger.Trace("AvPhone._recordingNotificationService_OnLocalRecordingStateChanged()");

                var avrecordingManager = RecordingManager;
                if (avrecordingManager != null)
                {
                    var avSession = avrecordingManager.QuerySessionFor(s);
                    OnRecordingStateChangedEvent(avSession, AvRecordingSession.RecordingSessionStateMap[state],
                        AvRecordingSession.ToReasonCode(reason_code));
                }
            }), session, session_state, reason_code);
        }

        /// <summary>
        /// Only a conference conversation whose conference ID matches is reported.
        /// IsP2PConversation being false ensures LowLevelConference is not null before its ID is
        /// read.
        /// </summary>
        private void _recordingNotificationService_OnConferenceRecordingStateChanged(Conference conf, DVRecordingSessionState session_state, DVRSSReasonCode reason_code)
        {
            _disp.BeginInvoke(new Action<Conference, DVRecordingSessionState, DVRSSReasonCode>((conference, state, code) =>
            {
                _logger.Trace("AvPhone._recordingNotificationService_OnConferenceRecordingStateChanged()");

                if (_activeConversation != null && !_activeConversation.IsP2PConversation()
                                                && _activeConversation.LowLevelConference.ID == conference.ID)
                {
                    OnRecordingStateChangedEvent(_activeConversation, AvRecordingSession.RecordingSessionStateMap[state],
                        AvRecordingSession.ToReasonCode(reason_code));
                }
            }), conf, session_state, reason_code);
        }

        /// <summary>
        /// Passes on five of the seven engine values; the H.323 contact URL and RAS port are
        /// dropped.
        /// </summary>
        private void _endpoint_OnNetworkingState(DVNetworkingState newState, DVNetworkingReasonCode newReasonCode, string contactURL, string secureContactURL, string currentSIPProxy, string h323ContactURL, int h323RASPort)
        {
            _disp.BeginInvoke(new Action<DVNetworkingState, DVNetworkingReasonCode, string, string, string>((state, reason, contact, scontact, proxy) =>
                {
                    _logger.Trace("AvPhone._endpoint_OnNetworkingState()");

                    OnNetworkingStateChangedEvent(state, reason, contact, scontact, proxy);

                }
                 ), newState, newReasonCode, contactURL, secureContactURL, currentSIPProxy);
        }

        #endregion
        #region Private methods
        /// <summary>
        /// True when the best-effort SRTP bit is set in the engine's media encryption policy,
        /// whatever the other bits are.
        /// </summary>
        private bool IsBestEffort()
        {
            var mask = _mediaEngine.Endpoint.Networking.MediaEncryptionPolicy;
            var bestEffort = DVMediaEncryptionPolicy.DVMEP_USE_MS_BEST_EFFORT_SRTP;
            return (mask & bestEffort) == bestEffort;
        }

        /// <summary>
        /// Sets or clears only the best-effort SRTP bit and writes the whole policy back, so the
        /// other policy bits are kept.
        /// </summary>
        private void SetBestEffort(bool isEnabled)
        {
            var mask = _mediaEngine.Endpoint.Networking.MediaEncryptionPolicy;
            var bestEffort = DVMediaEncryptionPolicy.DVMEP_USE_MS_BEST_EFFORT_SRTP;
            if (isEnabled)
            {
                mask |= bestEffort;
            }
            else
            {
                // Clearing works on the int values: for example, a mask holding best-effort plus
                // one other bit keeps just that other bit.
                mask = (DVMediaEncryptionPolicy)(~(int)bestEffort & (int)mask);
            }
            _mediaEngine.Endpoint.Networking.MediaEncryptionPolicy = mask;
        }

        /// <summary>
        /// Turns each simulated device on or off. Turning one on first saves the preferred real
        /// device of that kind; turning it off restores that saved device unless it was Unknown,
        /// then forgets it.
        /// </summary>
        private void simulateDevices(bool videoInput, bool audioInput, bool audioOutput)
        {
            // The preferred device is saved before simulation starts, since the simulated device
            // may take its place in the engine.
            if (videoInput) {
                _preferredVideoInput = _mediaControls.PreferredVideoInput != null ? new AvDevice(_mediaControls.PreferredVideoInput) : null;
                _mediaControls.SimulateVideoInputDevice(true);
            }
            else
            {
                _mediaControls.SimulateVideoInputDevice(false);
                // Restoring goes through SetPreferredDevice, so an audio output also becomes the
                // ringing device again.
                if (_preferredVideoInput != null && _preferredVideoInput.Type != DeviceType.Unknown)
                {
                    SetPreferredDevice(_preferredVideoInput);
                }
                _preferredVideoInput = null;
            }

            if (audioInput) {
                _preferredAudioInput = _mediaControls.PreferredAudioInput != null ? new AvDevice(_mediaControls.PreferredAudioInput) : null;
                _mediaControls.SimulateAudioInputDevice(true);
            }
            else {
                _mediaControls.SimulateAudioInputDevice(false);
                if (_preferredAudioInput != null && _preferredAudioInput.Type != DeviceType.Unknown)
                {
                    this.SetPreferredDevice(_preferredAudioInput);
                }
                _preferredAudioInput = null;
            }

            if (audioOutput) {
                _preferredAudioOutput = _mediaControls.PreferredAudioOutput != null ? new AvDevice(_mediaControls.PreferredAudioOutput) : null;
                _mediaControls.SimulateAudioOutputDevice(true);
            }
            else {
                _mediaControls.SimulateAudioOutputDevice(false);
                if (_preferredAudioOutput != null && _preferredAudioOutput.Type != DeviceType.Unknown)
                {
                    SetPreferredDevice(_preferredAudioOutput);
                }
                _preferredAudioOutput = null;
            }
        }

        /// <summary>
        /// True when the engine reports a licensing reason code other than OK. Without an engine or
        /// licensing object it is false.
        /// </summary>
        private bool IsLicensingError()
        {
            var isLicensingError = false;

            if (_mediaEngine != null && _mediaEngine.Licensing != null && _mediaEngine.Licensing.ReasonCode !=  MELicenseReasonCode.MELR_OK)
            {
                isLicensingError = true;
            }

            return isLicensingError;
        }

        /// <summary>
        /// True only for the two expired statuses, the same two that ToPhoneLicensingStatus maps to
        /// Expired.
        /// </summary>
        private bool IsLicenseExpired()
        {
            var isLicenseExpired = false;

            if (_mediaEngine != null && _mediaEngine.Licensing != null)
            {
                var status = _mediaEngine.Licensing.Status;

                if (status == MELicenseStatus.MEL_EXPIRED_TIMED_LICENSE
                    || status == MELicenseStatus.MEL_EXPIRED_TRIAL_PERIOD)
                {
                    isLicenseExpired = true;
                }
            }

            return isLicenseExpired;
        }

        /// <summary>
        /// Reads the engine's plain and secure transport and names the pair.
        /// </summary>
        private PhoneSipTransport QuerySipTransport()
        {
            // Any pair not matched below reads as All. For example, TLSv10 with both plain
            // transports, as set for Unknown or All, falls through to here.
            var result = PhoneSipTransport.All;
            var networking = _endpoint.Networking;
            var transport = networking.SIPTransport;
            var secure = networking.SecureSIPTransport;
 
            if(transport == DVSIPTransport.DVSIPT_None && secure == DVSIPSecureTransport.DVSIPST_TLSv10)
            {
                result = PhoneSipTransport.Tls;
            }
            else if (transport == DVSIPTransport.DVSIPT_TCP && secure == DVSIPSecureTransport.DVSIPST_Disabled)
            {
                result = PhoneSipTransport.Tcp;
            }
            else if (transport == DVSIPTransport.DVSIPT_UDP && secure == DVSIPSecureTransport.DVSIPST_Disabled)
            {
                result = PhoneSipTransport.Udp;
            }
            else if((transport == DVSIPTransport.DVSIPT_None || transport == DVSIPTransport.DVSIPT_Both) && secure == DVSIPSecureTransport.DVSIPST_Disabled)
            {
                // With TLS off, both plain transports or none at all read as Both.
                result = PhoneSipTransport.Both;
            }
            return result;
        }
        #endregion
        #region Class Fields
        private IAvConversation _activeConversation;
        private IAvConversation _incomingConversation;
        private IAvPhoneSettings _phoneSettings;
        private PhoneState _state;
        private DVIceState _iceState;
        /// <summary>
        /// Calls offer text unless TextOffer is set to false.
        /// </summary>
        private bool _offerText = true;
        private PhoneRegistrationState _registrationState;
        private MediaEngine _mediaEngine;
        private Endpoint _endpoint;
        private MediaControls _mediaControls;
        private RecordingManager _recordingManager;
        private RecordingNotificationService _recordingNotificationService;
        private Dispatcher _disp;
        /// <summary>
        /// NetworkDown until the engine's first new-call report replaces it, and sent with every
        /// state event.
        /// </summary>
        private NewConversationAllowedReasonCode _code = NewConversationAllowedReasonCode.NetworkDown;
        private PhoneMode _phoneMode;
        private bool _audioOnly;
        private bool _videoMute;
        private ILogger _logger;
        private ITargets _dataSharingTargets;
        private IAvDevice _preferredAudioInput;
        private IAvDevice _preferredAudioOutput;
        private IAvDevice _preferredVideoInput;
        /// <summary>
        /// Translates the engine's five new-call reason codes into the phone's own. A code missing
        /// here throws where it is looked up by indexer.
        /// </summary>
        private static IDictionary<DVNewCallAllowedReasonCode, NewConversationAllowedReasonCode> _coversationAllowedReasnCode =
            new Dictionary<DVNewCallAllowedReasonCode, NewConversationAllowedReasonCode>
            {
                {DVNewCallAllowedReasonCode.DVNCA_Success, NewConversationAllowedReasonCode.Success},
                {DVNewCallAllowedReasonCode.DVNCA_NetworkDown, NewConversationAllowedReasonCode.NetworkDown},
                {DVNewCallAllowedReasonCode.DVNCA_FirewallTraversalNotConnected, NewConversationAllowedReasonCode.FirewallTraversalNotConnected},
                {DVNewCallAllowedReasonCode.DVNCA_SIPRegistration_NotRegistered, NewConversationAllowedReasonCode.NotRegistered},
                {DVNewCallAllowedReasonCode.DVNCA_SecureConnectionIsNotAllowed, NewConversationAllowedReasonCode.SecureConnectionIsNotAllowed}
            };
        private IAvD3DTexture _previewVideoTarget;
        private PhoneLogger _phoneLogger;
        private readonly string _PHONE_LOGGER_NAME = "PHONE_LOGGER";
        private IAvVideoTargetFactory _videoTargetFactory;
        private bool Disposed;
        private bool _isBlurBackground = false;

        private string _imageBackground;
        // Sets::Used to hold keys as unique identifiers for attached conversations
        private SortedSet<string> _videotargetKeys =  new SortedSet<string>();

        // This object is to lock the code block when PreviewVideoTarget is initialized
        private object _sideoTargetSynkObject = new object();

        /// <summary>
        /// Null until IsPersonifySupported first asks the engine, then holds that answer.
        /// </summary>
        private bool? _isPersonifySupported = null;
        #endregion
    }
}
