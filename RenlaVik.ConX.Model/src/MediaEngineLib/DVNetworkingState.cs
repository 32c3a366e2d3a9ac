/*
 * Two-valued engine network status: 0 means the network is active and 1 means it is down.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVNetworkingState")]
    public enum DVNetworkingState
    {
        NetworkActive = 0,
        NetworkDown = 1
    }
}
