/*
 * Call log error HRESULTs. Deleted has the same value as the first member of several other enums.
 */
namespace MediaEngineLib
{
	public enum DVICallLogHRESULT
	{
		DVICLHR_Terminated = -2147155969,
		DVICLHR_Deleted = -2147220991
	}
}
