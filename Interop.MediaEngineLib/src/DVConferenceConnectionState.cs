/*
 * Conference connection states from Invalid=0 to Finished=7. NumStates=8 equals the count of
 * members before it.
 */
namespace MediaEngineLib
{
	public enum DVConferenceConnectionState
	{
		DVCCS_Invalid,
		DVCCS_InitializationPending,
		DVCCS_Initializing,
		DVCCS_AcceptPending,
		DVCCS_Accepting,
		DVCCS_Connecting,
		DVCCS_Active,
		DVCCS_Finished,
		DVCCS_NumStates
	}
}
