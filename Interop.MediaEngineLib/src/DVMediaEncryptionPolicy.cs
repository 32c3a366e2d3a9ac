/*
 * Media encryption policy bits 0x01 through 0x40. MAX_VALUE=0x7F is all seven ORed together:
 * 1+2+4+8+16+32+64 = 127.
 */
namespace MediaEngineLib
{
	public enum DVMediaEncryptionPolicy
	{
		DVMEP_INVALID,
		DVMEP_ENABLE_SRTP_OFFERS = 0x1,
		DVMEP_ENABLE_SRTP_ANSWERS = 0x2,
		DVMEP_REJECT_NON_SRTP_OFFERS = 4,
		DVMEP_RETRY_WITHOUT_SRTP = 8,
		DVMEP_SRTP_WITHOUT_TLS = 0x10,
		DVMEP_USE_MS_BEST_EFFORT_SRTP = 0x20,
		DVMEP_ENABLE_SRTP_OFFERS_IN_200_RESPONSES = 0x40,
		DVMEP_MAX_VALUE = 0x7F
	}
}
