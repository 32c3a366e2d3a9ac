/*
 * Delegate type whose only argument is a Conference passed as a COM interface.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnPartiallyInServiceEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference);
}
