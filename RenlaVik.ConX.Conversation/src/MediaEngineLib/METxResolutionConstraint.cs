/*
 * Bit flags for resolution constraints: camera 1, bandwidth 2, codec 4, CPU speed 8, remote
 * capability 0x10. Mask 0x1F (31) ORs all five, so value & Mask keeps only these flags.
 */
namespace MediaEngineLib
{
    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.METxResolutionConstraint")]
    public enum METxResolutionConstraint
    {
        ME_TXRES_None               = 0,
        ME_TXRES_Camera             = 1,
        ME_TXRES_Bandwidth          = 2,
        ME_TXRES_Codec              = 4,
        ME_TXRES_CPUSpeed           = 8,
        ME_TXRES_RemoteCapability   = 0x10,
        ME_TXRES_Mask               = 0x1F
    }
}
