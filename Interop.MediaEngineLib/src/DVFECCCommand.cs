/*
 * Camera-control commands. Each pan, tilt, zoom and focus pair shares its own two-bit field, and
 * the two members of a pair differ only in that field's lower bit.
 */
namespace MediaEngineLib
{
	public enum DVFECCCommand
	{
		DVFECC_PANRIGHT = 0xC0,
		DVFECC_PANLEFT = 0x80,
		DVFECC_TILTUP = 48,
		DVFECC_TILTDOWN = 32,
		DVFECC_ZOOMIN = 12,
		DVFECC_ZOOMOUT = 8,
		DVFECC_FOCUSIN = 3,
		DVFECC_FOCUSOUT = 2
	}
}
