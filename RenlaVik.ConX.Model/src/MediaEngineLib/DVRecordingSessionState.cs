/*
 * Recording session states, from DVRSS_Idle at 0, the default, to DVRSS_Stopped at 3.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComVisible(true)]
    [Guid("91AD67B5-7A80-4846-9890-9D915FBDBE4F")]
    public enum DVRecordingSessionState
    {
        DVRSS_Idle,
        DVRSS_Recording,
        DVRSS_Paused,
        DVRSS_Stopped
    }
}
