/*
 * Mailbox states, numbered from Active=0 through Inactive=3.
 */
namespace MediaEngineLib
{
	public enum DVMailboxState
	{
		DVMBS_Active,
		DVMBS_Subscribing,
		DVMBS_SubscriptionFailed,
		DVMBS_Inactive
	}
}
