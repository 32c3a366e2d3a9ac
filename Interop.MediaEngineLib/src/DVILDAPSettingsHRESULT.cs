/*
 * LDAP settings error HRESULT, with LDAPDisabled as its only member.
 */
namespace MediaEngineLib
{
	public enum DVILDAPSettingsHRESULT
	{
		DVILDAPSHR_LDAPDisabled = -2147220991
	}
}
