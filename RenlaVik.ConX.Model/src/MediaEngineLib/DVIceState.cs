/*
 * Tracks the engine's ICE progress, from idle through querying and the provisional and final runs
 * to completed or failed, numbered 0 to 6.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVIceState")]
    public enum DVIceState
    {
        DVICE_IDLE = 0,
        DVICE_QUERYING = 1,
        DVICE_QUERIED = 2,
        DVICE_PROVISIONAL_RUNNING = 3,
        DVICE_FINAL_RUNNING = 4,
        DVICE_COMPLETED = 5,
        DVICE_FAILED = 6
    }
}
