/*
 * Device orientation values that step by 90 rather than 1, so casting an index such as 1 gives an
 * unnamed value.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComVisible(true)]
    [Guid("91AD67B5-7A80-4846-9890-9D915FBDBE4F")]
    public enum DVOrientation
    {
        DVO_Portrait = 0,
        DVO_LandscapeLeft = 90,
        DVO_PortraitUpsideDown = 180,
        DVO_LandscapeRight = 270

    }
}
