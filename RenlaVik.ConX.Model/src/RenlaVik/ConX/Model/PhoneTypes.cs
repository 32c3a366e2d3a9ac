/*
 * Declares the flag values for the Win32 SetWinEventHook call and the allowed input video
 * rotations in degrees.
 */
using System;

namespace RenlaVik.ConX.Model
{
    [Flags]
    public enum SetWinEventHookParameter
    {
        WINEVENT_OUTOFCONTEXT =     0,
        WINEVENT_SKIPOWNTHREAD =    1,
        WINEVENT_SKIPOWNPROCESS =   2,
        WINEVENT_INCONTEXT =        4
    }

    public enum InputVideoOrientation
    {
        A0 = 0,
        A90 = 90,
        A180 = 180,
        A270 = 270
    }
}
