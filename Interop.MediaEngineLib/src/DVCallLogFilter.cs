/*
 * Call log filters. After Any=0, each value holds a single bit: 1, 2, 4 and 8.
 */
namespace MediaEngineLib
{
	public enum DVCallLogFilter
	{
		DVCLF_Any,
		DVCLF_Missed,
		DVCLF_Inbound,
		DVCLF_Outbound = 4,
		DVCLF_Unsynchronized = 8
	}
}
