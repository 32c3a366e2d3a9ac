/*
 * Call modes, numbered consecutively from INVALID=0 through LOOPBACK=6.
 */
namespace MediaEngineLib
{
	public enum DVCallMode
	{
		DVCM_INVALID,
		DVCM_IDLE,
		DVCM_ACTIVE,
		DVCM_LOCAL_HOLD,
		DVCM_REMOTE_HOLD,
		DVCM_ACTIVE_NO_MEDIA,
		DVCM_LOOPBACK
	}
}
