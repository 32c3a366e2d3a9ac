/*
 * Delegate type whose only argument is a Conference marshalled as a COM interface.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnPendingUserActionEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference);
}
