/*
 * Lists the reasons a new call may or may not be allowed, read through ICalls.ReasonCode, with
 * DVNCA_Success as 0.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComVisible(true)]
    [Guid("91AD67B5-7A80-4846-9890-9D915FBDBE4F")]
    public enum DVNewCallAllowedReasonCode
    {
        DVNCA_Success,
        DVNCA_NetworkDown,
        DVNCA_FirewallTraversalNotConnected,
        DVNCA_SIPRegistration_NotRegistered,
        DVNCA_SecureConnectionIsNotAllowed
    }
}
