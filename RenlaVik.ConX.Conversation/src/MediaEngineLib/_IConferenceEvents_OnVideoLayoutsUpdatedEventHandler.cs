/*
 * Interop event handler delegate whose handler receives the Conference object, marshalled as a COM
 * interface pointer.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;


    [TypeIdentifier("91AD67B5-7A80-4846-9890-9D915FBDBE4F", "MediaEngineLib._IConferenceEvents_OnVideoLayoutsUpdatedEventHandler")]
    public delegate void _IConferenceEvents_OnVideoLayoutsUpdatedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference);
}
