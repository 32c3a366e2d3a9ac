/*
 * Delegate type that takes a Conference interface, a DVConferenceControlReasonCode and a string
 * marshalled as a COM BSTR.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnUserActionCompleteEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In] DVConferenceControlReasonCode code, [In, MarshalAs(UnmanagedType.BStr)] string data);
}
