/*
 * Reasons for a mailbox state, numbered from Undefined=0 through Noresource=6.
 */
namespace MediaEngineLib
{
	public enum DVMailboxStateReason
	{
		DVMBR_Undefined,
		DVMBR_Deactivated,
		DVMBR_Probation,
		DVMBR_Rejected,
		DVMBR_Timeout,
		DVMBR_Giveup,
		DVMBR_Noresource
	}
}
