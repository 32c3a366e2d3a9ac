/*
 * Reasons a new conference may not be allowed, numbered consecutively from Success=0 to
 * Err_UnexpectedResponse=15. Unlike DVConferenceConnectionReasonCode, the system status codes here
 * sit at 9–14 rather than 400–405.
 */
namespace MediaEngineLib
{
	public enum DVNewConferenceAllowedReasonCode
	{
		DVNCARC_Success,
		DVNCARC_SIPNotRegistered,
		DVNCARC_FirewallTraversalNotConnected,
		DVNCARC_ConferenceServiceDataPending,
		DVNCARC_ObtainingConferenceProvisioningDataFailed,
		DVNCARC_NetworkDown,
		DVNCARC_CSTASessionDisabled,
		DVNCARC_ConferenceServicesDisabled,
		DVNCARC_Err,
		DVNCARC_SystemStatusIsDisabled,
		DVNCARC_SystemStatusIsPartiallyDisabled,
		DVNCARC_SystemStatusIsInitializing,
		DVNCARC_SystemStatusIsMessagesLost,
		DVNCARC_SystemStatusIsOverloadImminent,
		DVNCARC_SystemStatusIsOverloadReached,
		DVNCARC_Err_UnexpectedResponse
	}
}
