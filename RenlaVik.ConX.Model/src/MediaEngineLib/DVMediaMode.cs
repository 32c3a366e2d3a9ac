/*
 * Media direction modes, each a single bit. ANYMODE, 15, is the OR of receive-only, send-only,
 * send-receive and inactive: 1+2+4+8.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVMediaMode")]
    public enum DVMediaMode
    {
        DVMM_INVALID = 0,
        DVMM_RECVONLY = 1,
        DVMM_SENDONLY = 2,
        DVMM_SENDRECV = 4,
        DVMM_INACTIVE = 8,
        DVMM_ANYMODE = 15
    }
}
