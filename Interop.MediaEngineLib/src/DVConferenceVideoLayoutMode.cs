/*
 * Conference video layout modes: Auto is 0 and Custom is 1.
 */
namespace MediaEngineLib
{
	public enum DVConferenceVideoLayoutMode
	{
		DVCVLM_Auto,
		DVCVLM_Custom
	}
}
