/*
 * Camera-control video modes. No member has value 1, and DRSI follows NRSI as 3.
 */
namespace MediaEngineLib
{
	public enum DVFECCVideoMode
	{
		DVFECC_VIDEOMODE_MV,
		DVFECC_VIDEOMODE_NRSI = 0x2,
		DVFECC_VIDEOMODE_DRSI
	}
}
