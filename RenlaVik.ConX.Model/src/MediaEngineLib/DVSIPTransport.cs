/*
 * SIP transport choice. The default, 0, is DVSIPT_Both, while DVSIPT_None is 3.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComVisible(true)]
    [Guid("91AD67B5-7A80-4846-9890-9D915FBDBE4F")]
    public enum DVSIPTransport
    {
        DVSIPT_Both,
        DVSIPT_TCP,
        DVSIPT_UDP,
        DVSIPT_None
    }
}
