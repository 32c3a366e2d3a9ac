/*
 * Brings the phone's media engine up and takes it down. Activate first tears down any earlier
 * session through Terminate, initializes the engine with the profile, and applies and checks the
 * licence. Only then does it take the endpoint, media controls and recording objects, register the
 * engine logger as a mirror, hook the endpoint and recording events and apply the mode settings.
 * Terminate releases these in roughly reverse order and keeps the engine object for reuse; both
 * methods work on the fields they set and clear.
 */
using System;
using MediaEngineLib;

namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// Starting and stopping the phone: Activate brings up the media engine behind its licence
    /// check and joins the phone to it; the phone becomes Ready when the engine reports that new
    /// calls are allowed. Terminate undoes all of it.
    /// </summary>
    public partial class AvPhone
    {
        public void Activate(PhoneMode mode, bool audioOnly, string profile, string licenseString, PhoneSipTransport? sipTransport = null)
        {
            _logger.Info($"AvPhone.Activate({mode}, audioOnly: {audioOnly}, {sipTransport}) - Begin");

            // Clears any earlier session so Activate can be called again; on a phone never
            // activated it returns at once.
            Terminate();

            State = PhoneState.Initializing;

            // A null or empty profile keeps the Profile already set.
            if (!string.IsNullOrEmpty(profile))
            {
                Profile = profile;
            }

            // The engine object is made once and reused; Terminate shuts it down but keeps the
            // object.
            if (_mediaEngine == null)
            {
                _mediaEngine = new MediaEngine();
            }
            _mediaEngine.Initialize(Profile);

            try
            {
                // Without a licence string, activation is skipped and only the checks below apply.
                if (!string.IsNullOrEmpty(licenseString))
                {
                    _mediaEngine.Licensing.ActivateLicense(licenseString);
                }
            }
            catch (Exception ex)
            {
                // Any failure while activating is logged, marks the phone NotReady and surfaces as
                // LicenseException wrapping the original.
                _logger.Exception(ex);
                State = PhoneState.NotReady;
                throw new LicenseException(ex);
            }

            // Checked before the general error, so when both checks would hold, the expiry
            // exception is the one thrown.
            if (IsLicenseExpired())
            {
                State = PhoneState.NotReady;
                throw new LicenseExpiredException(new Exception(Assets.Properties.Resources.Licensing_Expired_Message));
            }

            if (IsLicensingError())
            {
                State = PhoneState.NotReady;
                throw new LicenseException(new Exception(_mediaEngine.Licensing.ReasonCode.ToString()));
            }

            // The endpoint objects are taken only after every licence check has passed.
            _endpoint = _mediaEngine.Endpoint;
            _mediaControls = _endpoint.MediaControls;
            _recordingManager = _endpoint.RecordingManager;
            _recordingNotificationService = _endpoint.RecordingNotificationService;

            _phoneLogger = new PhoneLogger(_mediaEngine.DebugLogging);
            // The indexer replaces any mirror already stored under this name instead of throwing.
            if (_logger.Mirrors != null)
            {
                _logger.Mirrors[_PHONE_LOGGER_NAME] = _phoneLogger;
            }

            // Handlers are attached before the recording service starts, so its first
            // notifications already find them.
            Subscribe(true);
            _recordingNotificationService.Start();

            _audioOnly = audioOnly;
            _phoneMode = mode;
            // Example: ShareAndView passes true for all three simulateDevices flags and selects
            // presentation-only SIP; standard mode with audioOnly passes true, false, false.
            var shareAndView = mode == PhoneMode.ShareAndView;
            _endpoint.Networking.SIPCompatibilityMode = shareAndView ? DVSIPCompatibilityMode.DVCM_PresentationOnly : DVSIPCompatibilityMode.DVCM_Standard;
            simulateDevices(shareAndView || audioOnly, shareAndView, shareAndView);
            // Calls start with video muted in ShareAndView mode, in audio-only mode, or when
            // _videoMute is already set.
            _mediaControls.StartCallsWithVideoMuteOn = shareAndView || audioOnly || _videoMute;

            // Without a value, the previous SipTransport stays.
            if (sipTransport.HasValue)
            {
                SipTransport = sipTransport.Value;
            }

            _logger.Info("AvPhone.Activate() - End");
        }

        public void Terminate()
        {
            // Returns when no engine was ever made or the phone is already torn down, so a second
            // Terminate does nothing.
            if (_mediaEngine == null || _state == PhoneState.Uninitialized)
            {
                return;
            }

            _logger.Info("AvPhone.Terminate()");

            // Conversations are disposed first, before any endpoint events are unhooked.
            _activeConversation?.Dispose();
            _activeConversation = null;
            _incomingConversation?.Dispose();
            _incomingConversation = null;

            // A phone stopped by its licence check has an engine but was never joined to it.
            if (_endpoint != null)
            {
                Subscribe(false);
                _recordingNotificationService.Stop();
            }

            _videoTargetFactory?.Dispose();
            _videoTargetFactory = null;

            // The mirror is removed before the logger is disposed, so ApplicationLogger stops
            // forwarding entries to it first.
            if (_logger.Mirrors != null)
            {
                _logger.Mirrors.Remove(_PHONE_LOGGER_NAME);
            }
            _phoneLogger?.Dispose();
            _phoneLogger = null;

            // Shuts the engine down but keeps the object, which the next Activate initializes
            // again.
            _mediaEngine.Terminate();

            _endpoint = null;
            _mediaControls = null;
            _recordingManager = null;
            _recordingNotificationService = null;
            // The cached registration and new-call state go back to Disabled and NetworkDown.
            _registrationState = PhoneRegistrationState.Disabled;
            _code = NewConversationAllowedReasonCode.NetworkDown;

            // Set last, after every resource has been released.
            State = PhoneState.Uninitialized;
        }

        /// <summary>
        /// Attaches or detaches one fixed set of handlers; it needs _endpoint and
        /// _recordingNotificationService set, which Activate arranges before calling it, and
        /// Terminate detaches only when _endpoint is non-null.
        /// </summary>
        private void Subscribe(bool on)
        {
            if (on)
            {
                _endpoint.OnNewCallAllowedState += _endpoint_OnNewCallAllowedState;
                _endpoint.OnDeviceAvailabilityChanged += _endpoint_OnDeviceAvailabilityChanged;
                _endpoint.OnDevicePnpEvent += _endpoint_DevicePnpEventEvent;
                _endpoint.OnDeviceEnumerationFinished += _endpoint_OnDeviceEnumerationFinished;
                _endpoint.OnIceStateChanged += _endpoint_OnIceStateChanged;
                _endpoint.OnAudioOutputVolumeChanged += _endpoint_OnAudioOutputVolumeChanged;
                _endpoint.OnAudioInputVolumeChanged += _endpoint_OnAudioInputVolumeChanged;
                _endpoint.OnSIPRegistrationState += _endpoint_OnSIPRegistrationState;
                _endpoint.OnNetworkingState += _endpoint_OnNetworkingState;
                // Read at attach time; the flag records the choice, so detaching matches it even
                // if IsIncomingCallsEnabled changes later.
                if (IsIncomingCallsEnabled)
                {
                    _endpoint.OnIncomingCall += _endpoint_OnIncomingCall;
                    _incomingCallsSubscribed = true;
                }
                _recordingNotificationService.OnLocalRecordingStateChanged += _recordingNotificationService_OnLocalRecordingStateChanged;
                _recordingNotificationService.OnRemoteEndpointRecordingStateChanged += _recordingNotificationService_OnRemoteEndpointRecordingStateChanged;
                _recordingNotificationService.OnConferenceRecordingStateChanged += _recordingNotificationService_OnConferenceRecordingStateChanged;
                _recordingNotificationService.OnParticipantRecordingStateChanged += _recordingNotificationService_OnParticipantRecordingStateChanged;
            }
            else
            {
                _endpoint.OnNewCallAllowedState -= _endpoint_OnNewCallAllowedState;
                _endpoint.OnDeviceAvailabilityChanged -= _endpoint_OnDeviceAvailabilityChanged;
                _endpoint.OnDevicePnpEvent -= _endpoint_DevicePnpEventEvent;
                _endpoint.OnDeviceEnumerationFinished -= _endpoint_OnDeviceEnumerationFinished;
                _endpoint.OnIceStateChanged -= _endpoint_OnIceStateChanged;
                _endpoint.OnAudioOutputVolumeChanged -= _endpoint_OnAudioOutputVolumeChanged;
                _endpoint.OnAudioInputVolumeChanged -= _endpoint_OnAudioInputVolumeChanged;
                _endpoint.OnSIPRegistrationState -= _endpoint_OnSIPRegistrationState;
                _endpoint.OnNetworkingState -= _endpoint_OnNetworkingState;
                if (_incomingCallsSubscribed)
                {
                    _endpoint.OnIncomingCall -= _endpoint_OnIncomingCall;
                    _incomingCallsSubscribed = false;
                }
                _recordingNotificationService.OnLocalRecordingStateChanged -= _recordingNotificationService_OnLocalRecordingStateChanged;
                _recordingNotificationService.OnRemoteEndpointRecordingStateChanged -= _recordingNotificationService_OnRemoteEndpointRecordingStateChanged;
                _recordingNotificationService.OnConferenceRecordingStateChanged -= _recordingNotificationService_OnConferenceRecordingStateChanged;
                _recordingNotificationService.OnParticipantRecordingStateChanged -= _recordingNotificationService_OnParticipantRecordingStateChanged;
            }
        }

        // Incoming calls reach the phone only when they were enabled at activation.
        private bool _incomingCallsSubscribed;
    }
}
