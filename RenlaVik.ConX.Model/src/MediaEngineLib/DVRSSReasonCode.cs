/*
 * Reason codes with two members: DVRSSRC_General as 0 and DVRSSRC_InsufficientDiskSpace as 1.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComVisible(true)]
    [Guid("91AD67B5-7A80-4846-9890-9D915FBDBE4F")]
    public enum DVRSSReasonCode
    {
        DVRSSRC_General,
        DVRSSRC_InsufficientDiskSpace,
    }
}
