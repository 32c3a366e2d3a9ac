/*
 * Media directions held as the bits 1, 2, 4 and 8. ANYMODE=0xF combines all four.
 */
namespace MediaEngineLib
{
	public enum DVMediaMode
	{
		DVMM_INVALID,
		DVMM_RECVONLY = 0x1,
		DVMM_SENDONLY = 0x2,
		DVMM_SENDRECV = 0x4,
		DVMM_INACTIVE = 0x8,
		DVMM_ANYMODE = 0xF
	}
}
