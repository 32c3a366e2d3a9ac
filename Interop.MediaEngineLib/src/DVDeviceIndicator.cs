/*
 * Device indicators: None, InputLevel or OutputLevel, numbered 0–2.
 */
namespace MediaEngineLib
{
	public enum DVDeviceIndicator
	{
		DVDI_None,
		DVDI_InputLevel,
		DVDI_OutputLevel
	}
}
