/*
 * SIP compatibility modes. DVCM_Standard is 0 and therefore the default.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComVisible(true)]
    [Guid("91AD67B5-7A80-4846-9890-9D915FBDBE4F")]
    public enum DVSIPCompatibilityMode
    {
        DVCM_Standard,
        DVCM_LyncServer,
        DVCM_PresentationOnly,
        DVCM_VideoViewOnly
    }
}
