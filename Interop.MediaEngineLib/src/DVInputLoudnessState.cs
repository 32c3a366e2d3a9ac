/*
 * Input loudness states: Idle=0, then HighClipping=1 down through Low=4.
 */
namespace MediaEngineLib
{
	public enum DVInputLoudnessState
	{
		DVIL_Idle,
		DVIL_HighClipping,
		DVIL_High,
		DVIL_Normal,
		DVIL_Low
	}
}
