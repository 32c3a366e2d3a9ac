/*
 * Enumerates SIP subtypes numbered from 0 (SIP_STANDARD) to 4 (SIP_WEBRTC_PRESENTATION).
 */
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.SIPSubType")]
    public enum SIPSubType
    {
        SIP_STANDARD,
        SIP_H323,
        SIP_RDP,
        SIP_WEBRTC,
        SIP_WEBRTC_PRESENTATION
    }
}
