/*
 * Participant actions. After None=0, each value occupies its own bit: 1, 2, 4, 8 and 16.
 */
namespace MediaEngineLib
{
	public enum DVAllowedParticipantAction
	{
		DVAPA_None,
		DVAPA_Hold,
		DVAPA_Resume,
		DVAPA_Hangup = 4,
		DVAPA_Mute = 8,
		DVAPA_Unmute = 16
	}
}
