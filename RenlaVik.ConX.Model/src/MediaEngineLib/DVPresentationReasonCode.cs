/*
 * Result codes for presentation requests, with DVPR_Success as 0 and failures numbered 1 to 6 in
 * declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComVisible(true)]
    [Guid("91AD67B5-7A80-4846-9890-9D915FBDBE4F")]
    public enum DVPresentationReasonCode
    {
        DVPR_Success,
        DVPR_ActivePresentationExists,
        DVPR_TokenRequestRejected,
        DVPR_TokenRequestFailed,
        DVPR_ReinviteFailed,
        DVPR_ReinviteTimedOut,
        DVPR_Timeout
    }
}
