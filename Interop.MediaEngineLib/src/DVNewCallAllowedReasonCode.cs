/*
 * Reasons a new call may be refused, numbered from Success=0 through
 * SecureConnectionIsNotAllowed=4.
 */
namespace MediaEngineLib
{
	public enum DVNewCallAllowedReasonCode
	{
		DVNCA_Success,
		DVNCA_NetworkDown,
		DVNCA_FirewallTraversalNotConnected,
		DVNCA_SIPRegistration_NotRegistered,
		DVNCA_SecureConnectionIsNotAllowed
	}
}
