/*
 * Reasons a call ended or failed, numbered consecutively with no gaps from Success=0 to
 * Unknown=33. Inserting a member in the middle would shift every later value and break agreement
 * with the native side.
 */
namespace MediaEngineLib
{
	public enum DVCallReasonCode
	{
		DVCRC_Success,
		DVCRC_StillActive,
		DVCRC_InviteRejected,
		DVCRC_InviteTimeout,
		DVCRC_InviteFailed,
		DVCRC_NoConnection,
		DVCRC_InsufficientBandwidth,
		DVCRC_CallToSelfRefused,
		DVCRC_DNSLookupFailed,
		/// <summary>
		/// The transfer codes occupy values 9 through 15.
		/// </summary>
		DVCRC_TransferReferTimeout,
		DVCRC_TransferReferFailed,
		DVCRC_TransferReferDeclined,
		DVCRC_TransferBusy,
		DVCRC_TransferNoAnswer,
		DVCRC_TransferHoldFailed,
		DVCRC_TransferResumeFailed,
		DVCRC_NoMediaFlow,
		DVCRC_AudioDeviceFailed,
		DVCRC_ProxyIsNotSecure,
		DVCRC_SecureConnectionDisabled,
		DVCRC_SetupFailed,
		DVCRC_InvalidTransportType,
		DVCRC_HardwareEncoderLost,
		DVCRC_ICEProbingFailed,
		DVCRC_BandwidthManagementRestricted,
		DVCRC_DomainRestricted,
		DVCRC_Redirected,
		DVCRC_SingleParticipantTerminatedByTimeout,
		DVCRC_ParticipantTerminatedByHost,
		DVCRC_ConferenceTerminatedByHost,
		DVCRC_ConferenceHostHasNotArrived,
		DVCRC_ConferenceHostLeftConference,
		DVCRC_ConferenceHostMessageTimeout,
		DVCRC_Unknown
	}
}
