/*
 * Networking state: NetworkActive is 0 and NetworkDown is 1.
 */
namespace MediaEngineLib
{
	public enum DVNetworkingState
	{
		NetworkActive,
		NetworkDown
	}
}
