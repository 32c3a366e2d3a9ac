/*
 * Call collection error HRESULTs, counting up from -2147220991, that mirror the failure names of
 * DVNewCallAllowedReasonCode.
 */
namespace MediaEngineLib
{
	public enum DVICallsHRESULT
	{
		DVICSHR_NetworkDown = -2147220991,
		DVICSHR_FirewallTraversalNotConnected,
		DVICSHR_SIPRegistration_NotRegistered,
		DVICSHR_SecureConnectionIsNotAllowed
	}
}
