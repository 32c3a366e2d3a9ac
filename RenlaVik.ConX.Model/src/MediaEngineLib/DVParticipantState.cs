/*
 * Lifecycle states of a participant. The default value 0 is DVPS_Pending, not DVPS_Undefined,
 * which is 5.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComVisible(true)]
    [Guid("91AD67B5-7A80-4846-9890-9D915FBDBE4F")]
    public enum DVParticipantState
    {
        DVPS_Pending,
        DVPS_Connecting,
        DVPS_Connected,
        DVPS_Disconnecting,
        DVPS_Disconnected,
        DVPS_Undefined
    }
}
