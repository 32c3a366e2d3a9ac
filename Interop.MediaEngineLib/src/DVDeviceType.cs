/*
 * Device kinds, numbered from Unknown=0 through HumanInterface=4.
 */
namespace MediaEngineLib
{
	public enum DVDeviceType
	{
		DVDT_Unknown,
		DVDT_VideoCapture,
		DVDT_AudioCapture,
		DVDT_AudioRender,
		DVDT_HumanInterface
	}
}
