/*
 * Bit flags for the engine's media encryption policy. Each option is a distinct power of two, so
 * options can be OR-ed together.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVMediaEncryptionPolicy")]
    public enum DVMediaEncryptionPolicy
    {
        DVMEP_INVALID = 0,
        DVMEP_ENABLE_SRTP_OFFERS = 1,
        DVMEP_ENABLE_SRTP_ANSWERS = 2,
        DVMEP_REJECT_NON_SRTP_OFFERS = 4,
        DVMEP_RETRY_WITHOUT_SRTP = 8,
        DVMEP_SRTP_WITHOUT_TLS = 16,
        DVMEP_USE_MS_BEST_EFFORT_SRTP = 32,
        DVMEP_ENABLE_SRTP_OFFERS_IN_200_RESPONSES = 64,
        /// <summary>
        /// 127 is all seven option bits set: 1+2+4+8+16+32+64.
        /// </summary>
        DVMEP_MAX_VALUE = 127
    }
}
