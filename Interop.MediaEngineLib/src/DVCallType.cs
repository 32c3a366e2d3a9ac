/*
 * Call kinds numbered 0–2. Unlike DVCallLogFilter, Missed here is 2, not 1.
 */
namespace MediaEngineLib
{
	public enum DVCallType
	{
		DVCT_Inbound,
		DVCT_Outbound,
		DVCT_Missed
	}
}
