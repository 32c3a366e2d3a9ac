/*
 * Call error HRESULTs. The negative values set the failure bit, and each later member counts up by
 * one.
 */
namespace MediaEngineLib
{
	public enum DVICallHRESULT
	{
		DVICHR_WrongCallState = -2147220991,
		DVICHR_ActiveCallExists,
		DVICHR_NetworkingFailed,
		DVICHR_ResourcesError,
		DVICHR_CallToSelfRefused
	}
}
