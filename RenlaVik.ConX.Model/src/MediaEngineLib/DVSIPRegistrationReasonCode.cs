/*
 * Reason codes for SIP registration outcomes, numbered 0 to 23 in declaration order with
 * DVSR_Success as 0.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComVisible(true)]
    [Guid("91AD67B5-7A80-4846-9890-9D915FBDBE4F")]

    public enum DVSIPRegistrationReasonCode
    {
        DVSR_Success,
        DVSR_Timeout,
        DVSR_IntervalBrief,
        DVSR_AuthenticationFailed,
        DVSR_Forbidden,
        DVSR_InvalidAOR,
        DVSR_InvalidRequest,
        DVSR_ServerError,
        DVSR_ShortExpireTimeResponse,
        DVSR_InvalidServerResponse,
        DVSR_AORNotDefined,
        DVSR_NetworkDown,
        DVSR_FirewallTraversalDown,
        DVSR_UnknownReason,
        DVSR_DnsLookupFailure,
        DVSR_DnsConnRefused,
        DVSR_UnsupportedURIScheme,
        DVSR_SecureConnectionIsNotAllowed,
        DVSR_ProxyConnectionIsNotSecure,
        DVSR_SecureConnectionDisabled,
        DVSR_InvalidTransportType,
        DVSR_ServiceUnavailable,
        DVSR_NetworkReset,
        /// <summary>
        /// DVSR_Authenticating is the last value, 23. Members appended after it keep earlier codes
        /// stable, while an insertion anywhere above renumbers everything below it.
        /// </summary>
        DVSR_Authenticating
    }
}
