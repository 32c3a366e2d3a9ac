/*
 * Call log sort orders, by start date or display name, each ascending then descending.
 */
namespace MediaEngineLib
{
	public enum DVCallLogSortOrder
	{
		DVCLSO_StartDateAscending,
		DVCLSO_StartDateDescending,
		DVCLSO_DisplayNameAscending,
		DVCLSO_DisplayNameDescending
	}
}
