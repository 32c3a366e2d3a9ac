/*
 * Selects whether conference video uses the automatic layout (0) or a custom layout (1).
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVConferenceVideoLayoutMode")]
    public enum DVConferenceVideoLayoutMode
    {
        DVCVLM_Auto = 0,
        DVCVLM_Custom = 1
    }
}
