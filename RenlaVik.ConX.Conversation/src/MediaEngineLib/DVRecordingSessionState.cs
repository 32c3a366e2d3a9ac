/*
 * Interop enum for a recording session, valued 0 to 3: idle, recording, paused and stopped.
 */
namespace MediaEngineLib
{
    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVRecordingSessionState")]
    public enum DVRecordingSessionState
    {
        DVRSS_Idle      = 0,
        DVRSS_Recording = 1,
        DVRSS_Paused    = 2,
        DVRSS_Stopped   = 3
    }
}
