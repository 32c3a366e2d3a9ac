/*
 * Recording storage types. DVRT_Local is the only member and also the default value.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComVisible(true)]
    [Guid("91AD67B5-7A80-4846-9890-9D915FBDBE4F")]
    public enum DVRecordingStorageType
    {
        DVRT_Local
    }

}
