/*
 * Lists the reasons the engine gives for its networking status, covering loading settings, network
 * interfaces, SIP and RTP ports, the engine host link, H.323 initialization and the DTLS
 * handshake.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVNetworkingReasonCode")]
    public enum DVNetworkingReasonCode
    {
        /// <summary>
        /// Zero is success; each other value names a reset, pending or failed condition.
        /// </summary>
        DVN_Success = 0,
        DVN_Reset = 1,
        DVN_LoadSettingsFailed = 2,
        DVN_InitializationPending = 3,
        DVN_NoNetworkConnections = 4,
        DVN_PreferredInterfaceNotAvailable = 5,
        DVN_SIPPortNotAvailable = 6,
        DVN_SecureSIPPortNotAvailable = 7,
        DVN_SIPInitializeError = 8,
        DVN_RTPPortsNotAvailable = 9,
        DVN_RTPInitializeError = 10,
        DVN_RmepVersionMismatch = 11,
        DVN_RmepDisconnected = 12,
        DVN_RmepMoreThanOneSession = 13,
        DVN_MEHostNotFound = 14,
        DVN_H323InitializationFailed = 15,
        DVN_DTLSHandshakeFailed = 16
    }
}
