/*
 * Video sources for a pane, as passed to CustomVideoLayoutClass.AddPane.
 */
namespace MediaEngineLib
{
	public enum DVCustomVideoLayoutVideoSource
	{
		DVCVLVS_MainVideo,
		DVCVLVS_Presentation
	}
}
