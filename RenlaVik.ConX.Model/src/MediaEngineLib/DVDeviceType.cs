/*
 * Classifies engine devices. Only Unknown has an explicit value, so the rest are numbered 1 to 4
 * in declaration order.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib.DVDeviceType")]
    public enum DVDeviceType
    {
        DVDT_Unknown = 0,
        DVDT_VideoCapture,
        DVDT_AudioCapture,
        DVDT_AudioRender,
        DVDT_HumanInterface
    }
}
