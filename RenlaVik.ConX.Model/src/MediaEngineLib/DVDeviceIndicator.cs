/*
 * Selects which level indicator a device reports: none (0), input level (1) or output level (2).
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVDeviceIndicator")]
    public enum DVDeviceIndicator
    {
        DVDI_None = 0,
        DVDI_InputLevel = 1,
        DVDI_OutputLevel = 2
    }
}
