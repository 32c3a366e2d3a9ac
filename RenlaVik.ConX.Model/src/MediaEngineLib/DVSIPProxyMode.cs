/*
 * Proxy selection for SIP, which defaults to DVSPM_NoProxy at 0.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComVisible(true)]
    [Guid("91AD67B5-7A80-4846-9890-9D915FBDBE4F")]
    public enum DVSIPProxyMode
    {
        DVSPM_NoProxy,
        DVSPM_UseConfiguredProxy,
        DVSPM_UseAutomaticProxy
    }
}
