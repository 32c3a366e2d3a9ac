/*
 * Bit flags for resolution constraints: bandwidth 1, codec 2, CPU speed 4. Mask 7 is all three
 * ORed together, and None 0 sets no flag.
 */
namespace MediaEngineLib
{
    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.MERxResolutionConstraint")]
    public enum MERxResolutionConstraint
    {
        ME_RXRES_None       = 0,
        ME_RXRES_Bandwidth  = 1,
        ME_RXRES_Codec      = 2,
        ME_RXRES_CPUSpeed   = 4,
        ME_RXRES_Mask       = 7
    }
}
