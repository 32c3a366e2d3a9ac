/*
 * Secure transport choice for SIP. DVSIPST_Disabled is 0, so an unset value means disabled.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComVisible(true)]
    [Guid("91AD67B5-7A80-4846-9890-9D915FBDBE4F")]
    public enum DVSIPSecureTransport
    {
        DVSIPST_Disabled,
        DVSIPST_TLSv10,
        DVSIPST_SSLv23
    }
}
