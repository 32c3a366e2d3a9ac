/*
 * CSTA call outcome codes, numbered consecutively from Success=0 to Unknown=9.
 */
namespace MediaEngineLib
{
	public enum DVCSTAReasonCode
	{
		DVARC_Success,
		DVARC_StillActive,
		DVARC_InviteRejected,
		DVARC_InviteTimeout,
		DVARC_InviteFailed,
		DVARC_NoConnection,
		DVARC_CallToSelfRefused,
		DVARC_DNSLookupFailed,
		DVARC_WrongSessionState,
		DVARC_Unknown
	}
}
