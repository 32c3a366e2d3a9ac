/*
 * Delegate type whose single argument is a Conference passed as a COM interface.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnVideoLayoutsUpdatedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference);
}
