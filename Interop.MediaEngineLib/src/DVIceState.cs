/*
 * ICE states in order, numbered from IDLE=0 through FAILED=6.
 */
namespace MediaEngineLib
{
	public enum DVIceState
	{
		DVICE_IDLE,
		DVICE_QUERYING,
		DVICE_QUERIED,
		DVICE_PROVISIONAL_RUNNING,
		DVICE_FINAL_RUNNING,
		DVICE_COMPLETED,
		DVICE_FAILED
	}
}
