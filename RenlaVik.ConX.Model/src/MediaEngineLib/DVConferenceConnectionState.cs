/*
 * Lists the conference connection states, from initialization and acceptance through connecting
 * and active to finished. The last member's value, 8, equals the count of the states before it.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVConferenceConnectionState")]
    public enum DVConferenceConnectionState
    {
        DVCCS_Invalid = 0,
        DVCCS_InitializationPending = 1,
        DVCCS_Initializing = 2,
        DVCCS_AcceptPending = 3,
        DVCCS_Accepting = 4,
        DVCCS_Connecting = 5,
        DVCCS_Active = 6,
        DVCCS_Finished = 7,
        DVCCS_NumStates = 8
    }
}
