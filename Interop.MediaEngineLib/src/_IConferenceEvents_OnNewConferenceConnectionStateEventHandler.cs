/*
 * Delegate type, hidden from COM export, that takes a Conference interface pointer, a
 * DVConferenceConnectionState and a DVConferenceConnectionReasonCode.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnNewConferenceConnectionStateEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In] DVConferenceConnectionState newState, [In] DVConferenceConnectionReasonCode ReasonCode);
}
