/*
 * Declares the .NET side of a COM type library. It has two parts. The first is int-backed enums
 * that the native media engine uses for participant, presentation, recording, SIP and validation
 * results. The second is runtime-callable wrapper classes and dual interfaces for devices, the
 * endpoint, far-end camera control, frame consumption, H.323 registration, hardware capabilities
 * and CSTA sessions. No method, property or event here has a managed body: the runtime forwards
 * each call to the COM object. Strings cross as BSTRs, untyped objects cross as VARIANTs, and
 * collections turn a COM enumerator into an IEnumerator so foreach works over them. EndpointClass
 * raises engine notifications as .NET events fed through a COM connection point.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    /// <summary>
    /// Values fall into separate numeric bands: 0 is success, 1 to 25 are the DVPRC_Err_ failures,
    /// 200 to 213 form a second block and 400 to 409 a third. The type is int-backed, so a number
    /// outside these bands can still arrive. For example, casting 300 gives an unnamed value for
    /// which Enum.IsDefined returns false, so a switch over this type needs a default branch.
    /// </summary>
    public enum DVParticipantReasonCode
    {
        
        DVPRC_Success = 0,
        DVPRC_Err = 1,
        DVPRC_Err_ParticipantInvitationFailed = 2,
        DVPRC_Err_UnexpectedResponse = 3,
        DVPRC_Err_CallLocalHoldFailedDuringTransfer = 4,
        DVPRC_Err_Unauthorized = 5,
        DVPRC_Err_HangupParticipantFailed = 6,
        DVPRC_Err_HoldParticipantFailed = 7,
        DVPRC_Err_ResumeParticipantFailed = 8,
        DVPRC_Err_MuteParticipantFailed = 9,
        DVPRC_Err_CallTransferFailed = 10,
        DVPRC_Err_CallDualTransferFailed = 11,
        DVPRC_Err_Declined = 12,
        DVPRC_Err_ForceDisconnect = 13,
        DVPRC_Err_HideSelfVideoFailed = 14,
        DVPRC_Err_ShowSelfVideoFailed = 15,
        DVPRC_Err_StartVideoBroadcastFailed = 16,
        DVPRC_Err_StopVideoBroadcastFailed = 17,
        DVPRC_Err_ModifyVideoLayoutFailed = 18,
        DVPRC_Err_ModifyVideoLayoutPaneFailed = 19,
        DVPRC_Err_MuteNotificationFailed = 20,
        DVPRC_Err_ParticipantTaggingFailed = 21,
        DVPRC_Err_ClickFailed = 22,
        DVPRC_Err_ActiveSpeakerHighlightingFailed = 23,
        DVPRC_Err_LocalRecordingNotificationFailed = 24,
        DVPRC_Err_SetLanguageFailed = 25,
        /// <summary>
        /// The second band starts at 200, not right after 25. Range tests such as code &gt;= 200
        /// depend on these exact numbers, which must stay matched to the native library.
        /// </summary>
        DVPRC_ConferenceDoesntExist = 200,
        DVPRC_UserExistsAlready = 201,
        DVPRC_UserDoesntExist = 202,
        DVPRC_UserBusy = 203,
        DVPRC_UserNotAnswered = 204,
        DVPRC_UserDeclined = 205,
        DVPRC_UserUnknown = 206,
        DVPRC_OtherFailure = 207,
        DVPRC_ConferenceFull = 208,
        DVPRC_AlreadyGranted = 209,
        DVPRC_IllegalConferenceState = 210,
        DVPRC_EndpointDoesntExist = 211,
        DVPRC_MediaExistsAlready = 212,
        DVPRC_Pending = 213,
        /// <summary>
        /// Third band, running from 400 to 409 with no gaps.
        /// </summary>
        DVPRC_ServiceNotSupported = 400,
        DVPRC_InvalidDeviceId = 401,
        DVPRC_InvalidDeviceState = 402,
        DVPRC_PrivilegeViolationSpecifiedDevice = 403,
        DVPRC_InvalidMonitorCrossRefId = 404,
        DVPRC_InvalidCallId = 405,
        DVPRC_InvalidCalledDeviceId = 406,
        DVPRC_InvalidCallingDeviceId = 407,
        DVPRC_Busy = 408,
        DVPRC_InvalidParameterValue = 409,
    }
    
    /// <summary>
    /// Two states; 0 (visible) is also what an unassigned field of this type holds.
    /// </summary>
    public enum DVParticipantSelfVideoVisibility
    {
        
        DVPSVV_Visible = 0,
        DVPSVV_Invisible = 1,
    }
    
    /// <summary>
    /// DVPS_Undefined is 5, after the lifecycle states, while the zero default is DVPS_Pending. A
    /// field that was never assigned therefore reads as Pending, not Undefined.
    /// </summary>
    public enum DVParticipantState
    {
        
        DVPS_Pending = 0,
        DVPS_Connecting = 1,
        DVPS_Connected = 2,
        DVPS_Disconnecting = 3,
        DVPS_Disconnected = 4,
        DVPS_Undefined = 5,
    }
    
    public enum DVParticipantVideoBroadcastState
    {
        
        DVPVBS_Started = 0,
        DVPVBS_Stopped = 1,
    }
    
    /// <summary>
    /// Success is 0, so default(DVPresentationReasonCode) equals DVPR_Success and an unassigned
    /// field reports success.
    /// </summary>
    public enum DVPresentationReasonCode
    {
        
        DVPR_Success = 0,
        DVPR_ActivePresentationExists = 1,
        DVPR_TokenRequestRejected = 2,
        DVPR_TokenRequestFailed = 3,
        DVPR_ReinviteFailed = 4,
        DVPR_ReinviteTimedOut = 5,
        DVPR_Timeout = 6,
    }
    
    /// <summary>
    /// Numeric order does not follow the start and stop sequence: STOPPING is 1 and STARTING is 2.
    /// A test like state &gt; DVPS_INACTIVE only means "not inactive", not "further along".
    /// </summary>
    public enum DVPresentationState
    {
        
        DVPS_INACTIVE = 0,
        DVPS_STOPPING = 1,
        DVPS_STARTING = 2,
        DVPS_ACTIVE = 3,
    }
    
    public enum DVPresentationType
    {
        
        DVPT_UNKNOWN = 0,
        DVPT_MONITOR_CAPTURE = 1,
        DVPT_WINDOW_CAPTURE = 2,
        DVPT_AREA_CAPTURE = 3,
        DVPT_IMAGE_CAPTURE = 4,
    }
    
    /// <summary>
    /// Zero is the general reason; only the disk-space case has its own value.
    /// </summary>
    public enum DVRSSReasonCode
    {
        
        DVRSSRC_General = 0,
        DVRSSRC_InsufficientDiskSpace = 1,
    }
    
    public enum DVRecordingSessionState
    {
        
        DVRSS_Idle = 0,
        DVRSS_Recording = 1,
        DVRSS_Paused = 2,
        DVRSS_Stopped = 3,
    }
    
    /// <summary>
    /// A single member, so any stored value other than 0 has no name.
    /// </summary>
    public enum DVRecordingStorageType
    {
        
        DVRT_Local = 0,
    }
    
    /// <summary>
    /// Mode 0 means no remote mode and is also the default value of the type.
    /// </summary>
    public enum DVRemoteMode
    {
        
        DVRM_NONE = 0,
        DVRM_PSEUDO_REMOTE = 1,
        DVRM_CITRIX_XENDESKTOP = 2,
        DVRM_CITRIX_XENAPP = 3,
        DVRM_HPRGS = 4,
    }
    
    public enum DVRemotePeerType
    {
        
        DV_REMOTE_PEER_UNKNOWN = 0,
        DV_REMOTE_PEER_LEGACY = 1,
        DV_REMOTE_PEER_C3C_ROOM = 2,
        DV_REMOTE_PEER_C3C_ADHOCK = 3,
        DV_REMOTE_PEER_C3C_AUTOATTENDANT = 4,
        DV_REMOTE_PEER_C3C_GATEWAY = 5,
        DV_REMOTE_PEER_C3C_STACKED = 6,
        DV_REMOTE_PEER_C3C_CONFERENCE = 7,
    }
    
    public enum DVSIPCompatibilityMode
    {
        
        DVCM_Standard = 0,
        DVCM_LyncServer = 1,
        DVCM_PresentationOnly = 2,
        DVCM_VideoViewOnly = 3,
    }
    
    public enum DVSIPProxyMode
    {
        
        DVSPM_NoProxy = 0,
        DVSPM_UseConfiguredProxy = 1,
        DVSPM_UseAutomaticProxy = 2,
    }
    
    /// <summary>
    /// Twenty-four codes numbered 0 to 23 without gaps; DVSR_Success is 0 and therefore also the
    /// default.
    /// </summary>
    public enum DVSIPRegistrationReasonCode
    {
        
        DVSR_Success = 0,
        DVSR_Timeout = 1,
        DVSR_IntervalBrief = 2,
        DVSR_AuthenticationFailed = 3,
        DVSR_Forbidden = 4,
        DVSR_InvalidAOR = 5,
        DVSR_InvalidRequest = 6,
        DVSR_ServerError = 7,
        DVSR_ShortExpireTimeResponse = 8,
        DVSR_InvalidServerResponse = 9,
        DVSR_AORNotDefined = 10,
        DVSR_NetworkDown = 11,
        DVSR_FirewallTraversalDown = 12,
        DVSR_UnknownReason = 13,
        DVSR_DnsLookupFailure = 14,
        DVSR_DnsConnRefused = 15,
        DVSR_UnsupportedURIScheme = 16,
        DVSR_SecureConnectionIsNotAllowed = 17,
        DVSR_ProxyConnectionIsNotSecure = 18,
        DVSR_SecureConnectionDisabled = 19,
        DVSR_InvalidTransportType = 20,
        DVSR_ServiceUnavailable = 21,
        DVSR_NetworkReset = 22,
        DVSR_Authenticating = 23,
    }
    
    /// <summary>
    /// DV_RegistrationDisabled is 0, so a default value of this type reads as disabled rather than
    /// as not registered.
    /// </summary>
    public enum DVSIPRegistrationState
    {
        
        DV_RegistrationDisabled = 0,
        DV_NotRegistered = 1,
        DV_Registering = 2,
        DV_Registered = 3,
    }
    
    public enum DVSIPSecureTransport
    {
        
        DVSIPST_Disabled = 0,
        DVSIPST_TLSv10 = 1,
        DVSIPST_SSLv23 = 2,
    }
    
    /// <summary>
    /// DVSIPT_Both is 0 and DVSIPT_None is 3, so default(DVSIPTransport) selects both transports,
    /// not none.
    /// </summary>
    public enum DVSIPTransport
    {
        
        DVSIPT_Both = 0,
        DVSIPT_TCP = 1,
        DVSIPT_UDP = 2,
        DVSIPT_None = 3,
    }
    
    public enum DVTextDocumentType
    {
        
        DVTDT_Text = 0,
    }
    
    public enum DVTextHistoryError
    {
        
        DVTHE_Success = 0,
        DVTHE_FilesystemError = 1,
        DVTHE_InternalError = 2,
    }
    
    /// <summary>
    /// DVVE_NUM_KNOWN_TYPES equals 13, the count of codes 0 through 12 above it. A loop can use i
    /// &lt; (int)DVVE_NUM_KNOWN_TYPES to visit every known code, but this holds only while the
    /// codes stay contiguous from 0.
    /// </summary>
    public enum DVValidationErrorCode
    {
        
        DVVE_EmptyString = 0,
        DVVE_StringTooLong = 1,
        DVVE_InvalidSyntax = 2,
        DVVE_InvalidCharacter = 3,
        DVVE_IntegerNegative = 4,
        DVVE_IntegerNonPositive = 5,
        DVVE_IntegerOutOfRange = 6,
        DVVE_EnumerationOutOfRange = 7,
        DVVE_InvalidArgumentType = 8,
        DVVE_InvalidValue = 9,
        DVVE_MissingArgument = 10,
        DVVE_AlreadyExists = 11,
        DVVE_NullPointer = 12,
        DVVE_NUM_KNOWN_TYPES = 13,
    }
    
    /// <summary>
    /// PreferVMR7 is 0 and so is the default value of the type.
    /// </summary>
    public enum DVVideoRenderingMode
    {
        
        DVRM_PreferVMR7 = 0,
        DVRM_PreferVMR9 = 1,
        DVRM_PreferEVR = 2,
    }
    
    /// <summary>
    /// Wrapper for a COM coclass: new DeviceClass() asks COM to create the object registered under
    /// this GUID, and the runtime routes every extern member to that object. The DispIdAttribute
    /// values are the IDispatch member numbers from the type library, so they must match it for
    /// late-bound calls to reach the right member.
    /// </summary>
    [GuidAttribute("D9D660F3-03F3-4934-AB6B-905A8342F96C")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComImportAttribute()]
    public class DeviceClass : IDevice, Device, IValidationErrors
    {
        
        [DispIdAttribute(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void EditProperties([In()] int parentWindow);
        
        /// <summary>
        /// EnableMetering, QueryMeteringValue, DisableMetering and IsMeteringEnabled all take the
        /// same DVDeviceIndicator argument. QueryMeteringValue returns a double, and what it yields
        /// for an indicator that was never enabled is decided on the COM side.
        /// </summary>
        [DispIdAttribute(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void EnableMetering([In()] DVDeviceIndicator indicator);
        
        [DispIdAttribute(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern double QueryMeteringValue([In()] DVDeviceIndicator indicator);
        
        [DispIdAttribute(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void DisableMetering([In()] DVDeviceIndicator indicator);
        
        [DispIdAttribute(14)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsMeteringEnabled([In()] DVDeviceIndicator indicator);
        
        /// <summary>
        /// The EnumeratorToEnumVariantMarshaler wraps the COM IEnumVARIANT in a .NET IEnumerator,
        /// so foreach over a DeviceClass walks the native collection. Items come back as plain
        /// objects that callers must cast.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Read-only properties, each getter carrying the same DispId as its property. BSTR results
        /// are converted to .NET strings by the marshaller, which frees the native BSTR.
        /// </summary>
        [DispId(3)] public virtual extern string CompositeIdentifier { [return: MarshalAs(UnmanagedType.BStr)] [DispId(3)] get; }
        [DispId(10)] public virtual extern DVDeviceIndicator Indicators { [DispId(10)] get; }
        [DispId(8)] public virtual extern bool IsInternal { [DispId(8)] get; }
        [DispId(4)] public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(4)] get; }
        [DispId(5)] public virtual extern DVDeviceType Type { [DispId(5)] get; }
        [DispId(2)] public virtual extern string UniqueId { [return: MarshalAs(UnmanagedType.BStr)] [DispId(2)] get; }
    }
    
    /// <summary>
    /// ComSourceInterfaces names _IEndpointEvents as the outgoing interface. Adding a handler to
    /// any event below makes the runtime connect a sink to the COM object's connection point, and
    /// removing handlers detaches it.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("FD0B5EAE-3099-4F47-A7E8-11608FA1DC2B")]
    [ComSourceInterfacesAttribute("MediaEngineLib._IEndpointEvents\0\0")]
    [ComImportAttribute()]
    public class EndpointClass : IEndpoint, Endpoint, _IEndpointEvents_Event, IValidationErrors
    {
        
        /// <summary>
        /// The settings key is sent as a BSTR. The result is marshalled as UnmanagedType.Interface,
        /// so the caller receives a runtime-callable wrapper for the Settings object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispIdAttribute(14)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern Settings GetSettings([MarshalAs(UnmanagedType.BStr), In()] string settingsKey);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// All 27 events are extern: the runtime supplies their add and remove accessors through
        /// the event interface, so no managed delegate field or invocation list exists to inspect.
        /// </summary>
        public virtual extern event _IEndpointEvents_OnAudioInputMuteEventHandler OnAudioInputMute;
        public virtual extern event _IEndpointEvents_OnAudioInputVolumeChangedEventHandler OnAudioInputVolumeChanged;
        public virtual extern event _IEndpointEvents_OnAudioOutputMuteEventHandler OnAudioOutputMute;
        public virtual extern event _IEndpointEvents_OnAudioOutputVolumeChangedEventHandler OnAudioOutputVolumeChanged;
        public virtual extern event _IEndpointEvents_OnCalledIntoConferenceEventHandler OnCalledIntoConference;
        public virtual extern event _IEndpointEvents_OnCertificateRetrievalStateEventHandler OnCertificateRetrievalState;
        public virtual extern event _IEndpointEvents_OnConferenceServiceProvisionedEventHandler OnConferenceServiceProvisioned;
        public virtual extern event _IEndpointEvents_OnDeviceAvailabilityChangedEventHandler OnDeviceAvailabilityChanged;
        public virtual extern event _IEndpointEvents_OnDeviceEnumerationFinishedEventHandler OnDeviceEnumerationFinished;
        public virtual extern event _IEndpointEvents_OnDevicePnpEventEventHandler OnDevicePnpEvent;
        public virtual extern event _IEndpointEvents_OnDeviceSelectionChangedEventHandler OnDeviceSelectionChanged;
        public virtual extern event _IEndpointEvents_OnH323RegistrationStateEventHandler OnH323RegistrationState;
        public virtual extern event _IEndpointEvents_OnIceStateChangedEventHandler OnIceStateChanged;
        public virtual extern event _IEndpointEvents_OnIncomingCSTASessionEventHandler OnIncomingCSTASession;
        public virtual extern event _IEndpointEvents_OnIncomingCallEventHandler OnIncomingCall;
        public virtual extern event _IEndpointEvents_OnIncomingInvitationToConferenceEventHandler OnIncomingInvitationToConference;
        public virtual extern event _IEndpointEvents_OnMailboxServerChangedEventHandler OnMailboxServerChanged;
        public virtual extern event _IEndpointEvents_OnMailboxStateChangedEventHandler OnMailboxStateChanged;
        public virtual extern event _IEndpointEvents_OnMailboxUpdateEventHandler OnMailboxUpdate;
        public virtual extern event _IEndpointEvents_OnNetworkingStateEventHandler OnNetworkingState;
        public virtual extern event _IEndpointEvents_OnNewCallAllowedStateEventHandler OnNewCallAllowedState;
        public virtual extern event _IEndpointEvents_OnNewConferenceAllowedStateEventHandler OnNewConferenceAllowedState;
        public virtual extern event _IEndpointEvents_OnOffHookEventHandler OnOffHook;
        public virtual extern event _IEndpointEvents_OnOutgoingCallEventHandler OnOutgoingCall;
        public virtual extern event _IEndpointEvents_OnRedialEventHandler OnRedial;
        public virtual extern event _IEndpointEvents_OnRingingVolumeChangedEventHandler OnRingingVolumeChanged;
        public virtual extern event _IEndpointEvents_OnSIPRegistrationStateEventHandler OnSIPRegistrationState;
        /// <summary>
        /// Sub-object getters return interface wrappers marshalled as UnmanagedType.Interface.
        /// Unlike the DeviceClass properties, they carry no DispId attribute.
        /// </summary>
        public virtual extern string InstanceUUID { [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern MediaControls MediaControls { [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern Networking Networking { [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern RecordingManager RecordingManager { [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern RecordingNotificationService RecordingNotificationService { [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern SIPRegistration SIPRegistration { [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern TextHistorySettings TextHistorySettings { [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern Calls Calls { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    
    /// <summary>
    /// Video sources are identified by a byte, so IDs range from 0 to 255. Each IsXxxSupported
    /// query takes one such ID and returns a bool for it.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("911FF202-AFDD-4621-84B1-6A2A437D810A")]
    [ComImportAttribute()]
    public class FECCManagerClass : IFECCManager, FECCManager, IValidationErrors
    {
        
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsPanSupported([In()] byte VideoSourceID);
        
        [DispIdAttribute(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsTiltSupported([In()] byte VideoSourceID);
        
        [DispIdAttribute(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsZoomSupported([In()] byte VideoSourceID);
        
        [DispIdAttribute(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsFocusSupported([In()] byte VideoSourceID);
        
        [DispIdAttribute(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsMotionVideoSupported([In()] byte VideoSourceID);
        
        [DispIdAttribute(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsNormalResolutionSISupported([In()] byte VideoSourceID);
        
        [DispIdAttribute(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsDoubleResolutionSISupported([In()] byte VideoSourceID);
        
        /// <summary>
        /// SendCommandPTZF takes a command byte plus an int timeout. The Start and Stop variants
        /// take only the command byte, with no duration argument.
        /// </summary>
        [DispIdAttribute(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SendCommandPTZF([In()] byte command, [In()] int timeOut);
        
        [DispIdAttribute(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SendCommandPTZFStart([In()] byte command);
        
        [DispIdAttribute(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SendCommandPTZFStop([In()] byte command);
        
        /// <summary>
        /// Selecting a source pairs the byte ID with a DVFECCVideoMode value; no check on this side
        /// confirms that the ID exists.
        /// </summary>
        [DispIdAttribute(14)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SendCommandSelectVideoSource([In()] byte VideoSourceID, [In()] DVFECCVideoMode Mode);
        
        /// <summary>
        /// Preset numbers are bytes, so 0 to 255 can be passed. Which of them the far end accepts
        /// is not checked here.
        /// </summary>
        [DispIdAttribute(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SendCommandStorePreset([In()] byte presetNumber);
        
        [DispIdAttribute(16)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SendCommandActivatePreset([In()] byte presetNumber);
        
        /// <summary>
        /// The ID list comes back as an untyped object marshalled from a VARIANT
        /// (UnmanagedType.Struct), so callers must test its runtime type before casting.
        /// </summary>
        [DispIdAttribute(17)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetVideoSourceIDs();
        
        /// <summary>
        /// Returns the name for one byte ID as a BSTR converted to a string.
        /// </summary>
        [DispIdAttribute(18)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string VideoSourceName([In()] byte VideoSourceID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        public virtual extern IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// ApplyVideoAreaSize takes unsigned width and height, so negative sizes cannot be expressed.
    /// It has no DispId attribute.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("55E8BF47-F579-4ACF-B7E2-C5AE9A6E1CE5")]
    [ComImportAttribute()]
    public class FrameConsumerClass : IFrameConsumer, FrameConsumer, IVideoTarget
    {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ApplyVideoAreaSize([In()] uint width, [In()] uint height);
    }
    
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("F7BDCE2B-1DA3-4EAC-8BC9-9659D38C0BFA")]
    [ComImportAttribute()]
    public class H323RegistrationClass : IH323Registration, H323Registration
    {
        
        [DispIdAttribute(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Enable();
        
        [DispIdAttribute(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Disable();
        
        [DispIdAttribute(14)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void RegisterNow();
        
        /// <summary>
        /// All nine arguments are optional VARIANTs. A C# caller may omit any of them, and the
        /// compiler then passes Type.Missing, which reaches COM as a missing parameter. Any value
        /// that is passed is boxed into a VARIANT, so a type mismatch shows up only at run time.
        /// </summary>
        [DispIdAttribute(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetH323Registration([MarshalAs(UnmanagedType.Struct)] [Optional()] [In()] object host, [MarshalAs(UnmanagedType.Struct)] [Optional()] [In()] object port, [MarshalAs(UnmanagedType.Struct)] [Optional()] [In()] object alias, [MarshalAs(UnmanagedType.Struct)] [Optional()] [In()] object Extension, [MarshalAs(UnmanagedType.Struct)] [Optional()] [In()] object ID, [MarshalAs(UnmanagedType.Struct)] [Optional()] [In()] object UsePassword, [MarshalAs(UnmanagedType.Struct)] [Optional()] [In()] object password, [MarshalAs(UnmanagedType.Struct)] [Optional()] [In()] object savePassword, [MarshalAs(UnmanagedType.Struct)] [Optional()] [In()] object TTL);
    }
    
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("365342E3-48A5-4606-BEB4-BDC480F18EB7")]
    [ComImportAttribute()]
    public class HardwareCapsClass : IHardwareCaps, HardwareCaps
    {
        
        /// <summary>
        /// Device information comes back as a single BSTR converted to a string; its format is
        /// defined on the COM side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern string GetDevicesInformation();
    }
    
    /// <summary>
    /// The flags mark a dual interface reachable both through its vtable and through IDispatch.
    /// Because this is a ComImport interface without InterfaceType, the runtime maps declaration
    /// order to vtable slots after those of IDispatch. Reordering or inserting methods would
    /// therefore call the wrong native slot.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual 
                | TypeLibTypeFlags.FNonExtensible 
                | TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("14AA6F38-4806-4B63-83C0-6F6DF70FF864")]
    [ComImportAttribute()]
    public interface ICSTASession
    {
        
        /// <summary>
        /// SendRequest takes only the request text, while SendResponse and RejectRequest take an
        /// int requestID alongside their data, and ConsumeResponse takes a responseID.
        /// </summary>
        [DispIdAttribute(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SendRequest([MarshalAs(UnmanagedType.BStr), In()] string request);
        
        [DispIdAttribute(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SendResponse([In()] int requestID, [MarshalAs(UnmanagedType.BStr), In()] string response);
        
        /// <summary>
        /// The SIP result code is a plain int handed through unchanged; no range check happens on
        /// this side.
        /// </summary>
        [DispIdAttribute(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void RejectRequest([In()] int requestID, [In()] int SIPResultCode);
        
        [DispIdAttribute(14)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ConsumeResponse([In()] int responseID);
        
        [DispIdAttribute(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Hangup();
        
        [DispIdAttribute(16)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Remove();
    }
    
    /// <summary>
    /// Extends IEnumerable, so foreach works over the session collection through the enumerator
    /// declared below.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual 
                | TypeLibTypeFlags.FNonExtensible 
                | TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("A294FDB2-7F86-4A6D-B203-0689D81A0235")]
    [ComImportAttribute()]
    public interface ICSTASessions : IEnumerable
    {
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM, the standard COM identifier for a collection enumerator.
        /// The new modifier hides IEnumerable.GetEnumerator, so this declaration holds the first
        /// vtable slot, and its result is wrapped by the enumerator marshaller.
        /// </summary>
        [DispIdAttribute(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
        
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetCSTASettings([In()] bool CSTAEnable);
        
        /// <summary>
        /// Two factories for CSTASession wrappers: this one starts from a remote URL string, the
        /// next from an existing Call passed as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispIdAttribute(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        CSTASession CreateNewCSTASession([MarshalAs(UnmanagedType.BStr), In()] string CSTARemoteUrl);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispIdAttribute(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        CSTASession CreateCSTASessionForCall([MarshalAs(UnmanagedType.Interface), In()] Call pCall);
        
        /// <summary>
        /// Takes no argument; which sessions count as terminated is decided on the COM side.
        /// </summary>
        [DispIdAttribute(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void RemoveTerminatedCSTASessions();
    }
}
