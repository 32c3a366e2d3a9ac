/*
 * Certificate retrieval states, numbered from Disabled=0 through Obtained=3.
 */
namespace MediaEngineLib
{
	public enum DVCertificateRetrievalState
	{
		DVCR_Disabled,
		DVCR_NotObtained,
		DVCR_Obtaining,
		DVCR_Obtained
	}
}
