/*
 * H.323 registration outcomes, numbered from RegistrationSuccessful=0 to UnknownReason=9, covering
 * local, gatekeeper, alias, security, transport and timeout causes.
 */
namespace MediaEngineLib
{
	public enum DVH323RegistrationReasonCode
	{
		DVHR_RegistrationSuccessful,
		DVHR_UnregisteredLocally,
		DVHR_UnregisteredByGatekeeper,
		DVHR_GatekeeperLostRegistration,
		DVHR_InvalidListener,
		DVHR_DuplicateAlias,
		DVHR_SecurityDenied,
		DVHR_TransportError,
		DVHR_RegistrationTimeout,
		DVHR_UnknownReason
	}
}
