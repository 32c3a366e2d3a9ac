/*
 * Conference error HRESULTs: fourteen consecutive failure codes from -2147220991 to -2147220978.
 * The same starting value appears in other HRESULT enums here, so a raw code alone does not show
 * which enum it belongs to.
 */
namespace MediaEngineLib
{
	public enum DVIConferenceHRESULT
	{
		DVICEHR_IncompatibleConferenceServiceType = -2147220991,
		DVICEHR_IllegalConferenceState,
		DVICEHR_ParticipantAlreadyExists,
		DVICEHR_ItemNotFoundInCollection,
		DVICEHR_IllegalParticipantState,
		DVICEHR_OtherConferencePreparingState,
		DVICEHR_UnsupportedServiceType,
		DVICEHR_IllegalCallStateForEscalation,
		DVICEHR_IllegalCallState,
		DVICEHR_PrivilegeViolation,
		DVICEHR_NetworkDown,
		DVICEHR_CSTASessionsDisabled,
		DVICEHR_ParticipantIsAConference,
		DVICEHR_ConferenceURINotFound
	}
}
