/*
 * Conference service kinds, CSTA=0 and Lync=1, as passed to ConferenceServicesClass.Add.
 */
namespace MediaEngineLib
{
	public enum DVConferenceServiceType
	{
		DVCST_CSTA,
		DVCST_Lync
	}
}
