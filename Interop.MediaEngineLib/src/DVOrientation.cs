/*
 * Orientations valued 0, 90, 180 and 270, stepping by 90 from one member to the next.
 */
namespace MediaEngineLib
{
	public enum DVOrientation
	{
		DVO_Portrait = 0,
		DVO_LandscapeLeft = 90,
		DVO_PortraitUpsideDown = 180,
		DVO_LandscapeRight = 270
	}
}
