/*
 * Presentation states. An uninitialized value reads as DVPS_INACTIVE, which is 0.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComVisible(true)]
    [Guid("91AD67B5-7A80-4846-9890-9D915FBDBE4F")]
    public enum DVPresentationState
    {
        DVPS_INACTIVE,
        DVPS_STOPPING,
        DVPS_STARTING,
        DVPS_ACTIVE
    }
}
