namespace MediaEngineLib
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Used to identify which DTMF digit was received.
	/// </summary>
	[TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DTMFDigit")]
	public enum DTMFDigit
	{
		/// <summary>
		/// Members carry implicit values starting at zero, so DTMF_ZERO is 0 and DTMF_D is 15; the
		/// order must match the native library.
		/// </summary>
		DTMF_ZERO,
		DTMF_ONE,
		DTMF_TWO,
		DTMF_THREE,
		DTMF_FOUR,
		DTMF_FIVE,
		DTMF_SIX,
		DTMF_SEVEN,
		DTMF_EIGHT,
		DTMF_NINE,
		/// <summary>
		/// The star and pound keys follow the ten digits at 10 and 11, then A through D at 12 to
		/// 15.
		/// </summary>
		DTMF_ASTERISK,
		DTMF_POUND,
		DTMF_A,
		DTMF_B,
		DTMF_C,
		DTMF_D,
	}

	/// <summary>
	/// Defines the reason codes that may be returned in events relating to calls.
	/// </summary>
	[TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVCallReasonCode")]
	public enum DVCallReasonCode
	{
		/// <summary>
		/// The call was successful.
		/// </summary>
		DVCRC_Success,
		/// <summary>
		/// The call is still active.
		/// </summary>
		DVCRC_StillActive,
		/// <summary>
		/// The remote party of the call rejected the call.
		/// </summary>
		DVCRC_InviteRejected,
		/// <summary>
		/// Failed to contact the remote party of the call.
		/// </summary>
		DVCRC_InviteTimeout,
		/// <summary>
		/// Failed to originate the call.
		/// </summary>
		DVCRC_InviteFailed,
		/// <summary>
		/// A connection to the remote party of the call could not be established.
		/// </summary>
		DVCRC_NoConnection,
		/// <summary>
		/// The call could not be initiated because there was insufficient bandwidth for the media streams.
		/// </summary>
		DVCRC_InsufficientBandwidth,
		/// <summary>
		/// The call could not be initiated because the remote party was the same as the originating party.
		/// </summary>
		DVCRC_CallToSelfRefused,
		/// <summary>
		/// The remote party with whom to connect could not be resolved to an IP address.
		/// </summary>
		DVCRC_DNSLookupFailed,
		/// <summary>
		/// Timeout as an answer on a REFER was not received.
		/// </summary>
		DVCRC_TransferReferTimeout,
		/// <summary>
		/// A refer to transfer the call was not successful.
		/// </summary>
		DVCRC_TransferReferFailed,
		/// <summary>
		/// The destination of a refer declined the transfer.
		/// </summary>
		DVCRC_TransferReferDeclined,
		/// <summary>
		/// Obsolete. The transfer target is busy with another call.
		/// </summary>
		DVCRC_TransferBusy,
		/// <summary>
		/// Obsolete. The transfer target is not answering.
		/// </summary>
		DVCRC_TransferNoAnswer,
		/// <summary>
		/// An attempt to put the call on local hold during a transfer failed.
		/// </summary>
		DVCRC_TransferHoldFailed,
		/// <summary>
		/// An attempt to resume the call after a rejected transfer failed.
		/// </summary>
		DVCRC_TransferResumeFailed,
		/// <summary>
		/// No audio or video from the remote party has been received.
		/// </summary>
		DVCRC_NoMediaFlow,
		/// <summary>
		/// The audio device is not functional.
		/// </summary>
		DVCRC_AudioDeviceFailed,
		/// <summary>
		/// The SIP registration could not be established because the proxy requires TLS connection.
		/// </summary>
		DVCRC_ProxyIsNotSecure,
		/// <summary>
		/// The SIP registration could not be established because the URI scheme sips is not allowed in the configuration.
		/// </summary>
		DVCRC_SecureConnectionDisabled,
		/// <summary>
		/// The connection could not be setup.
		/// </summary>
		DVCRC_SetupFailed,
		/// <summary>
		/// The connection could not be established because the transport type (TCP/TLS/UDP) isn't supported according to RFC 3263.
		/// </summary>
		DVCRC_InvalidTransportType,
		/// <summary>
		/// This failure can occur during a call, meaning that the encoder that is being used to process video streams was removed in the middle of the process.
		/// </summary>
		DVCRC_HardwareEncoderLost,
		/// <summary>
		/// Values are implicit and positional, so inserting or reordering members here shifts every
		/// later code received from the native side.
		/// </summary>
		DVCRC_ICEProbingFailed,
		/// <summary>
		/// When a SIP call is attempted, the bandwidth for the SIP call type is checked against the administrator-defined bandwidth limits.
		/// </summary>
		DVCRC_BandwidthManagementRestricted,
		/// <summary>
		/// The called party is not a subscriber of the server (i.e. the domain of the server is not in the domain list).
		/// </summary>
		DVCRC_DomainRestricted,
		/// <summary>
		/// Shows that this sip call is redirected to another address before the server has connected the call.
		/// </summary>
		DVCRC_Redirected,
		/// <summary>
		/// Sits between DVCRC_Redirected and the host-termination codes; its position fixes its
		/// numeric value.
		/// </summary>
		DVCRC_SingleParticipantTerminatedByTimeout,
		/// <summary>
		/// Participant terminated by host.
		/// </summary>
		DVCRC_ParticipantTerminatedByHost,
		/// <summary>
		/// Conference terminated by host.
		/// </summary>
		DVCRC_ConferenceTerminatedByHost,
		/// <summary>
		/// No arrival of host.
		/// </summary>
		DVCRC_ConferenceHostHasNotArrived,
		/// <summary>
		/// Host left conference.
		/// </summary>
		DVCRC_ConferenceHostLeftConference,
		/// <summary>
		/// No messages from host during specified time - terminates conference.
		/// </summary>
		DVCRC_ConferenceHostMessageTimeout,
		/// <summary>
		/// Unknown reason. The reasons that are reported by the server that are not defined in preceding list.
		/// </summary>
		DVCRC_Unknown
	}

	/// <summary>
	/// Defines the common failure codes defined for conference control.
	/// </summary>
	[TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVConferenceControlReasonCode")]
	public enum DVConferenceControlReasonCode
	{
		/// <summary>
		/// Success is 0 and the generic errors follow at 1 to 3 before the explicit jump to 200.
		/// </summary>
		DVCCLRC_Success,
		DVCCLRC_Err,
		DVCCLRC_Err_UnexpectedResponse,
		DVCCLRC_Err_Unauthorized,
		/// <summary>
		/// Explicit 200 starts a second range; DVCCLRC_ConferenceDoesntExist therefore is 201.
		/// </summary>
		DVCCLRC_OtherFailure = 200,
		DVCCLRC_ConferenceDoesntExist,
		/// <summary>
		/// The Test API is already on the top of the asset model (top component of the component graph).
		/// </summary>
		DVCCLRC_InvalidDeviceState = 400,
		/// <summary>
		/// Continues from 400, so this is 401 and DVCCLRC_InvalidCallId is 402.
		/// </summary>
		DVCCLRC_InvalidDeviceId,
		DVCCLRC_InvalidCallId,
		/// <summary>
		/// Called ConnectionDeviceID asset is not involved in the phone call (connection).
		/// </summary>
		DVCCLRC_InvalidCalledDeviceId,
		/// <summary>
		/// Calling ConnectionDeviceID asset is not involved in the phone call (connection).
		/// </summary>
		DVCCLRC_InvalidCallingDeviceId,
		/// <summary>
		/// Implicit numbering gives 405 here and 406 for DVCCLRC_ServiceNotSupported.
		/// </summary>
		DVCCLRC_InvalidMonitorCrossRefId,
		DVCCLRC_ServiceNotSupported,
		/// <summary>
		/// The Test API does not have the rights to control the specified device. Or the specified device cannot perform this course of action.
		/// </summary>
		DVCCLRC_PrivilegeViolationSpecifiedDevice,
		/// <summary>
		/// Follows DVCCLRC_PrivilegeViolationSpecifiedDevice at 407, so this is 408; the later
		/// members continue at 409 and 410.
		/// </summary>
		DVCCLRC_InvalidParameterValue,
		/// <summary>
		/// Failed changing video layout. Refer to SetLayout method of IDVVideoLayout interface for details.
		/// </summary>
		DVCCLRC_Err_ModifyVideoLayoutFailed,
		/// <summary>
		/// Invalid room number
		/// </summary>
		DVCCLRC_InvalidRoomNumber,
		/// <summary>
		/// Invalid pin code This error often occurs with a reason of "remote party rejected the call"
		/// </summary>
		DVCCLRC_InvalidPinCode,
	}

	/// <summary>
	/// Defines the common failure codes defined for participant control.
	/// </summary>
	[TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVParticipantReasonCode")]
	public enum DVParticipantReasonCode
	{
		/// <summary>
		/// Operation-level results run from 0 upward with no gaps until the explicit 200.
		/// </summary>
		DVPRC_Success,
		DVPRC_Err,
		DVPRC_Err_ParticipantInvitationFailed,
		DVPRC_Err_UnexpectedResponse,
		DVPRC_Err_CallLocalHoldFailedDuringTransfer,
		DVPRC_Err_Unauthorized,
		DVPRC_Err_HangupParticipantFailed,
		DVPRC_Err_HoldParticipantFailed,
		DVPRC_Err_ResumeParticipantFailed,
		DVPRC_Err_MuteParticipantFailed,
		DVPRC_Err_CallTransferFailed,
		DVPRC_Err_CallDualTransferFailed,
		DVPRC_Err_Declined,
		DVPRC_Err_ForceDisconnect,
		DVPRC_Err_HideSelfVideoFailed,
		DVPRC_Err_ShowSelfVideoFailed,
		DVPRC_Err_StartVideoBroadcastFailed,
		DVPRC_Err_StopVideoBroadcastFailed,
		DVPRC_Err_ModifyVideoLayoutFailed,
		DVPRC_Err_ModifyVideoLayoutPaneFailed,
		DVPRC_Err_MuteNotificationFailed,
		DVPRC_Err_ParticipantTaggingFailed,
		DVPRC_Err_ClickFailed,
		DVPRC_Err_ActiveSpeakerHighlightingFailed,
		DVPRC_Err_LocalRecordingNotificationFailed,
		DVPRC_Err_SetLanguageFailed,
		/// <summary>
		/// Explicit 200 begins the user and conference range; the members after it count up from
		/// 201.
		/// </summary>
		DVPRC_ConferenceDoesntExist = 200,
		/// <summary>
		/// Operation with the User Object failed, because a member with the same name already exists in the conference.
		/// </summary>
		DVPRC_UserExistsAlready,
		/// <summary>
		/// Value 202, following DVPRC_UserExistsAlready at 201.
		/// </summary>
		DVPRC_UserDoesntExist,
		/// <summary>
		/// The user is busy.
		/// </summary>
		DVPRC_UserBusy,
		/// <summary>
		/// No response while contacting the user.
		/// </summary>
		DVPRC_UserNotAnswered,
		/// <summary>
		/// The user has declined the invitation.
		/// </summary>
		DVPRC_UserDeclined,
		/// <summary>
		/// Specified user is not registered as a conference participant.
		/// </summary>
		DVPRC_UserUnknown,
		/// <summary>
		/// Value 207 by implicit counting from the 200 base.
		/// </summary>
		DVPRC_OtherFailure,
		DVPRC_ConferenceFull,
		DVPRC_AlreadyGranted,
		DVPRC_IllegalConferenceState,
		/// <summary>
		/// The specified endpoint of the audio/video media you want to add does not exist.
		/// </summary>
		DVPRC_EndpointDoesntExist,
		/// <summary>
		/// The audio/video media with the specified source and destination cannot be added to the conference, because a media with the same destination already exists.
		/// </summary>
		DVPRC_MediaExistsAlready,
		/// <summary>
		/// Last of the 200 range at 213; adding members before it would shift it.
		/// </summary>
		DVPRC_Pending,
		/// <summary>
		/// Explicit 400 opens the device-level range; DVPRC_InvalidDeviceId is 401 and
		/// DVPRC_InvalidDeviceState 402.
		/// </summary>
		DVPRC_ServiceNotSupported = 400,
		DVPRC_InvalidDeviceId,
		DVPRC_InvalidDeviceState,
		/// <summary>
		/// The Test API does not have the rights to control the specified device. Or the specified device cannot perform this course of action.
		/// </summary>
		DVPRC_PrivilegeViolationSpecifiedDevice = 403,
		/// <summary>
		/// Follows the explicit 403, so this is 404 and DVPRC_InvalidCallId is 405.
		/// </summary>
		DVPRC_InvalidMonitorCrossRefId,
		DVPRC_InvalidCallId,
		/// <summary>
		/// Called ConnectionDeviceID asset is not involved in the phone call (connection).
		/// </summary>
		DVPRC_InvalidCalledDeviceId = 406,
		/// <summary>
		/// Calling ConnectionDeviceID asset is not involved in the phone call (connection).
		/// </summary>
		DVPRC_InvalidCallingDeviceId,
		/// <summary>
		/// The called or the calling device are busy with another transaction.
		/// </summary>
		DVPRC_Busy,
		/// <summary>
		/// The datatype of some parameter is appropriate, but the value of the parameter is not valid (outside of the range).
		/// </summary>
		DVPRC_InvalidParameterValue
	}

	/// <summary>
	/// Defines SIP mode for proxy.
	/// </summary>
	[TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVSIPProxyMode")]
	public enum DVSIPProxyMode
	{
		/// <summary>
		/// No proxy.
		/// </summary>
		DVSPM_NoProxy,
		/// <summary>
		/// Uses configured proxy - IDVSIPMode::Proxy.
		/// </summary>
		DVSPM_UseConfiguredProxy,
		/// <summary>
		/// Uses automatic proxy discovery.
		/// </summary>
		DVSPM_UseAutomaticProxy
	}

	/// <summary>
	/// Defines the reason codes returned with a SIP registration event.
	/// </summary>
	[TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVSIPRegistrationReasonCode")]
	public enum DVSIPRegistrationReasonCode
	{
		/// <summary>
		/// Registration was successful.
		/// </summary>
		DVSR_Success,
		/// <summary>
		/// Registration timed out.
		/// </summary>
		DVSR_Timeout,
		/// <summary>
		/// Registrar interval is too short.
		/// </summary>
		DVSR_IntervalBrief,
		/// <summary>
		/// Authentication failed.
		/// </summary>
		DVSR_AuthenticationFailed,
		/// <summary>
		/// Access from the host is not allowed by the server.
		/// </summary>
		DVSR_Forbidden,
		/// <summary>
		/// Specified SIP AOR is not valid.
		/// </summary>
		DVSR_InvalidAOR,
		/// <summary>
		/// Server did not understand the registration.
		/// </summary>
		DVSR_InvalidRequest,
		/// <summary>
		/// Server error.
		/// </summary>
		DVSR_ServerError,
		/// <summary>
		/// Server returned a short expire time.
		/// </summary>
		DVSR_ShortExpireTimeResponse,
		/// <summary>
		/// Server returned invalid registration reply.
		/// </summary>
		DVSR_InvalidServerResponse,
		/// <summary>
		/// SIP AOR is not defined.
		/// </summary>
		DVSR_AORNotDefined,
		/// <summary>
		/// The local network is unavailable.
		/// </summary>
		DVSR_NetworkDown,
		/// <summary>
		/// The network firewall traversal is unavailable.
		/// </summary>
		DVSR_FirewallTraversalDown,
		/// <summary>
		/// Unknown reason.
		/// </summary>
		DVSR_UnknownReason,
		/// <summary>
		/// Domain name is wrong.
		/// </summary>
		DVSR_DnsLookupFailure,
		/// <summary>
		/// Dns conn refused.
		/// </summary>
		DVSR_DnsConnRefused,
		/// <summary>
		/// Unsupported URI scheme.
		/// </summary>
		DVSR_UnsupportedURIScheme,
		/// <summary>
		/// Secure connection is not allowed.
		/// </summary>
		DVSR_SecureConnectionIsNotAllowed,
		/// <summary>
		/// Proxy connection is not secure.
		/// </summary>
		DVSR_ProxyConnectionIsNotSecure,
		/// <summary>
		/// Secure connection disabled.
		/// </summary>
		DVSR_SecureConnectionDisabled,
		/// <summary>
		/// Invalid transport type.
		/// </summary>
		DVSR_InvalidTransportType,
		/// <summary>
		/// Registration request timed out at the server because there was no response to a 401 or 407 authentication challenge.
		/// </summary>
		DVSR_ServiceUnavailable,
		/// <summary>
		/// Network changed or network connection was reset.
		/// </summary>
		DVSR_NetworkReset,
		/// <summary>
		/// Last registration code; by implicit counting it is 23.
		/// </summary>
		DVSR_Authenticating
	}

	/// <summary>
	/// Delegate signature for a COM event; the marshalling attributes and parameter order must
	/// match the native event interface exactly.
	/// </summary>
	[TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IConferenceEvents_OnActiveSpeakerHighlightingSettingChangedEventHandler")]
	public delegate void _IConferenceEvents_OnActiveSpeakerHighlightingSettingChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] bool newValue, [In] DVParticipantReasonCode ReasonCode);

	/// <summary>
	/// Raised when a conference lock state changes; ReasonCode reports the conference-control
	/// result with the new lock value.
	/// </summary>
	[TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IConferenceEvents_OnConferenceLockChangedEventHandler")]
	public delegate void _IConferenceEvents_OnConferenceLockChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In] bool newLockValue, [In] DVConferenceControlReasonCode ReasonCode);
}
