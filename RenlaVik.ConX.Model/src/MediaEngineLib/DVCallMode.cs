/*
 * Mirrors the media engine's call mode values; the TypeIdentifier attribute links the enum to the
 * same-named COM type for type equivalence.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVCallMode")]
    public enum DVCallMode
    {
        DVCM_INVALID = 0,
        DVCM_IDLE = 1,
        DVCM_ACTIVE = 2,
        DVCM_LOCAL_HOLD = 3,
        DVCM_REMOTE_HOLD = 4,
        DVCM_ACTIVE_NO_MEDIA = 5,
        DVCM_LOOPBACK = 6
    }
}
