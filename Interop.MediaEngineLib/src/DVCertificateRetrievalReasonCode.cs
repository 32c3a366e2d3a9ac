/*
 * Certificate retrieval outcomes, numbered from Success=0 through NetworkReset=7.
 */
namespace MediaEngineLib
{
	public enum DVCertificateRetrievalReasonCode
	{
		DVCR_Success,
		DVCR_Timeout,
		DVCR_AuthenticationFailed,
		DVCR_StsURINotDefined,
		DVCR_ServerError,
		DVCR_UnknownReason,
		DVCR_ServiceUnavailable,
		DVCR_NetworkReset
	}
}
