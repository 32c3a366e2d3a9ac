/*
 * Networking reason codes, numbered consecutively from Success=0 to DTLSHandshakeFailed=16. They
 * cover settings, network interfaces, SIP and RTP ports, Rmep sessions and H.323 startup.
 */
namespace MediaEngineLib
{
	public enum DVNetworkingReasonCode
	{
		DVN_Success,
		DVN_Reset,
		DVN_LoadSettingsFailed,
		DVN_InitializationPending,
		DVN_NoNetworkConnections,
		DVN_PreferredInterfaceNotAvailable,
		DVN_SIPPortNotAvailable,
		DVN_SecureSIPPortNotAvailable,
		DVN_SIPInitializeError,
		DVN_RTPPortsNotAvailable,
		DVN_RTPInitializeError,
		DVN_RmepVersionMismatch,
		DVN_RmepDisconnected,
		DVN_RmepMoreThanOneSession,
		DVN_MEHostNotFound,
		DVN_H323InitializationFailed,
		DVN_DTLSHandshakeFailed
	}
}
