using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using RenlaVik.ConX.Model.DataSharing;

namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// Represents phone that provides functionality needed by the Phoner client.
    /// </summary>
    public interface IAvPhone : IDisposable
    {
        /// <summary>
        /// Gets or sets the user profile name.
        /// </summary>
        /// <value>The name of the profile.</value>
        string Profile { get; set; }

        /// <summary>
        /// Gets a value indicating whether incoming sip calls are enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is incoming calls enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsIncomingCallsEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether incoming calls are accepted with a different user name.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [accept incoming calls as different user]; otherwise, <c>false</c>.
        /// </value>
        string AcceptAsUserWithName { get; set; }

        /// <summary>
        /// Gets the currently active conversation.
        /// </summary>
        /// <value>The active conversation.</value>
        IAvConversation ActiveConversation { get; }

        /// <summary>
        /// Gets the incoming conversation.
        /// </summary>
        /// <value>The incoming conversation.</value>
        IAvConversation IncomingConversation { get; }

        /// <summary>
        /// Gets the phone settings controller.
        /// </summary>
        /// <value>The phone settings controller.</value>
        IAvPhoneSettings PhoneSettings { get; }

        /// <summary>
        /// Moves through NotReady, then Initializing, then Ready; listen to StateChangedEvent for
        /// each change.
        /// </summary>
        PhoneState State { get; }

        /// <summary>
        /// Connectivity state from the media engine, reported through IceStateChanged.
        /// </summary>
        MediaEngineLib.DVIceState IceState { get; }

        /// <summary>
        /// Mode and SipTransport are also passed to Activate; AudioOnly likewise mirrors the
        /// Activate argument.
        /// </summary>
        PhoneMode Mode { get; set; }

        PhoneSipTransport SipTransport { get; set; }

        bool AudioOnly { get; set; }

        bool TextOffer { get; set; }

        /// <summary>
        /// Stays Disabled until Register is called or after DisableRegistration; changes raise
        /// RegistrationStateChangedEvent.
        /// </summary>
        PhoneRegistrationState RegistrationState { get; }

        string SIPRegistrarUser { get; }

        string Registrar { get; }

        /// <summary>
        /// Reason given when IsNewConversationAllowed is false; Success accompanies true.
        /// </summary>
        NewConversationAllowedReasonCode NewConversationAllowedReasonCode { get; }

        bool IsNewConversationAllowed { get; }

        bool AutoEscalationMode { get; set; }

        /// <summary>
        /// The in-memory log compressed into bytes, suitable for attaching to feedback or crash
        /// uploads.
        /// </summary>
        byte[] InMemoryLogCompressed { get; }

        ITargets DataSharingTargets { get; }

        /// <summary>
        /// Device lists change as devices are plugged or removed; watch
        /// DeviceAvailabilityChangedEvent and DevicePnpEvent.
        /// </summary>
        IList<IAvDevice> VideoInputDevices { get; }

        IList<IAvDevice> AudioInputDevices { get; }

        IList<IAvDevice> AudioOutputDevices { get; }

        IAvDevice ActiveVideoInputDevice { get; }

        IAvDevice ActiveAudioInputDevice { get; }

        IAvDevice ActiveAudioOutputDevice { get; }

        /// <summary>
        /// The ringing device is separate from the output device, so incoming rings can play on
        /// other hardware.
        /// </summary>
        IAvDevice ActiveAudioRingingDevice { get; }

        /// <summary>
        /// The volume setters raise AudioInputVolumeChangedEvent and AudioOutputVolumeChangedEvent
        /// respectively.
        /// </summary>
        int AudioInputVolume { get; set; }

        int AudioOutputVolume { get; set; }

        /// <summary>
        /// The level is read from the microphone, which requires EnableAudioInputLevel to be true.
        /// </summary>
        long AudioInputLevel { get; }

        bool AcousticEchoCancellation { get; set; }

        bool MicrophoneGainControl { get; set; }

        bool EnableAudioInputLevel { get; set; }

        bool OptimizeDataSharing { get; set; }

        /// <summary>
        /// When set, outgoing video is cropped to 16:9.
        /// </summary>
        bool CropVideoTo16X9 { get; set; }

        ILogger Logger { get; }

        bool BestEffort { get; set; }

        /// <summary>
        /// Days remaining on a timed or trial licence, to be read alongside LicensingStatus.
        /// </summary>
        int LicensingDaysLeft { get; }

        PhoneLicensingStatus LicensingStatus { get; }

        string DefaultStorageRoot { get; }

        IAvRecordingManager RecordingManager { get; }

        IAvTextHistorySettings TextHistorySettings { get; }

        IAvVideoTargetFactory VideoTargetFactory { get; }

        string ContactURI { get; }

        string SecureContactURI { get; }

        string MEVersion { get; }

        string MEInstanceID { get; }

        bool CameraMirror { get; set; }

        /// <summary>
        /// Blurring and a background image are background effects; IsPersonifySupported says
        /// whether they can be applied, and DisablePersonify switches them off.
        /// </summary>
        bool IsBlurBackground { get; set; }

        string ImageBackground { get; set; }

        bool IsPersonifySupported { get; }

        /// <summary>
        /// Initializes the phone components asynchronously.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="audioOnly">if set to <c>true</c> [audio only].</param>
        /// <param name="profile">The profile.</param>
        /// <param name="licenseString">The license used by the phone.</param>
        /// <param name="sipTransport">Transport protocol used</param>
        Task ActivateAsync(PhoneMode mode, bool audioOnly, string profile, string licenseString, PhoneSipTransport? sipTransport);

        /// <summary>
        /// Initializes the phone components synchronously with default parameters.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="audioOnly">if set to <c>true</c> [audio only].</param>
        /// <param name="profile">The profile.</param>
        /// <param name="licenseString">The license used by the phone.</param>
        /// <param name="sipTransport">Transport protocol used</param>
        void Activate(PhoneMode mode, bool audioOnly, string profile, string licenseString, PhoneSipTransport? sipTransport = null);

        /// <summary>
        /// Dials sip contact.
        /// </summary>
        /// <param name="userName">The SIP user name.</param>
        /// <param name="uri">The target sip/sips URI.</param>
        /// <param name="audioOnly">if set to <c>true</c> then only audio call will be made.</param>
        /// <param name="isMicMute"></param>
        /// <param name="isVideoMute"></param>
        IAvConversation Dial(string userName, string uri, bool audioOnly, bool isMicMute, bool isVideoMute);

        /// <summary>
        /// Disables all activities of this phone instance. Once terminated phone can not be used anymore.
        /// </summary>
        void Terminate();

        /// <summary>
        /// Sets the preferred audio/video device.
        /// </summary>
        /// <param name="dev">The dev.</param>
        void SetPreferredDevice(IAvDevice dev);

        /// <summary>
        /// Gets the preferred device.
        /// </summary>
        /// <param name="deviceType">Type of the device.</param>
        /// <returns>IAvDevice.</returns>
        IAvDevice GetPreferredDevice(DeviceType deviceType);

        /// <summary>
        /// Starts ringing.
        /// </summary>
        void StartRinging();

        /// <summary>
        /// Stops ringing.
        /// </summary>
        void StopRinging();

        /// <summary>
        /// Registers the specified display name with the registrar server running on the given URL.
        /// </summary>
        /// <param name="displayName">The Phoner display name.</param>
        /// <param name="registrarUserName">The SIP registrar user name.</param>
        /// <param name="userAOR">The SIP uri for the phone client.</param>
        /// <param name="password">The password.</param>
        /// <param name="registrarUri">The SIP registrar uri.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        void Register(string displayName, string registrarUserName, string userAOR, string password, string registrarUri);

        /// <summary>
        /// Attempts to provide preview video target object.
        /// </summary>
        /// <param name="Key">The unique key associated with the video target.</param>
        /// <param name="AttachedEvent">The attached event to indicate that a video window handle associated with the 
        /// video target is created.</param>
        /// <returns></returns>
        IAvD3DTexture CapturePreviewVideoTarget(string Key, EventHandler AttachedEvent);

        /// <summary>
        /// Finalizes the preview video target with the given key.
        /// </summary>
        /// <param name="Key">The unique key associated with the video target.</param>
        void ReleasePreviewVideoTarget(string Key);

        /// <summary>
        /// Stops SIP registration; RegistrationState then reports Disabled.
        /// </summary>
        void DisableRegistration();

        /// <summary>
        /// Sets up the SIP proxy mode.
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="address">The address.</param>
        /// <param name="user">The user.</param>
        /// <param name="password">The password.</param>
        void SetupProxy(MediaEngineLib.DVSIPProxyMode mode, string address = "", string user = "", string password = "");

        /// <summary>
        /// Sets up the incoming video orientation.
        /// </summary>
        /// <param name="orientation"></param>
        void SetInputVideoOrientation(InputVideoOrientation orientation);

        /// <summary>
        /// Switches off the background effects controlled by IsBlurBackground and ImageBackground.
        /// </summary>
        void DisablePersonify();

        event EventHandler StateChangedEvent;

        event EventHandler IncomingCallEvent;

        event EventHandler RegistrationStateChangedEvent;

        event EventHandler AudioInputVolumeChangedEvent;

        event EventHandler AudioOutputVolumeChangedEvent;

        event EventHandler DeviceAvailabilityChangedEvent;

        event EventHandler DevicePnpEvent;

        event EventHandler ActiveCallFinishedEvent;

        event EventHandler IncomingCallFinishedEvent;

        event EventHandler RecordingStateChangedEvent;

        event EventHandler NetworkingStateChangedEvent;

        event EventHandler DeviceEnumerationFinishedEvent;

        event EventHandler NewCallAllowedStateEvent;

        event EventHandler IceStateChanged;
    }
}
