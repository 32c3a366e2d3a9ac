/*
 * H.323 registration states, numbered from Disabled=0 through Registered=3.
 */
namespace MediaEngineLib
{
	public enum DVH323RegistrationState
	{
		DVH323RS_Disabled,
		DVH323RS_NotRegistered,
		DVH323RS_Registering,
		DVH323RS_Registered
	}
}
