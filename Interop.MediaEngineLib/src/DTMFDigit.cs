/*
 * Sixteen DTMF digits: 0–9 take values 0–9, then *, # and A–D take 10–15.
 */
namespace MediaEngineLib
{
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
}
