/*
 * Declares two enums embedded from a COM type library; each TypeIdentifier pairs a library GUID
 * with a type name so the runtime can treat them as equivalent to the library's own types.
 */
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    /// <summary>
    /// Members take implicit values in declared order: digits zero to nine are 0–9, asterisk 10,
    /// pound 11, and A to D 12–15.
    /// </summary>
    [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DTMFDigit")]
    public enum DTMFDigit
    {
        DTMF_ZERO,
        DTMF_ONE,
        DTMF_TWO,
        DTMF_THREE,
        DTMF_FOUR,
        DTMF_FIVE,
        DTMF_SIX,
        DTMF_SEVEN,
        DTMF_EIGHT,
        DTMF_NINE,
        DTMF_ASTERISK,
        DTMF_POUND,
        DTMF_A,
        DTMF_B,
        DTMF_C,
        DTMF_D
    }

    /// <summary>
    /// Values count up from DVSR_Success as 0 to DVSR_Authenticating as 23, so inserting or
    /// reordering members shifts every later value.
    /// </summary>
    [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVSIPRegistrationReasonCode")]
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
        DVSR_Authenticating
    }
}
