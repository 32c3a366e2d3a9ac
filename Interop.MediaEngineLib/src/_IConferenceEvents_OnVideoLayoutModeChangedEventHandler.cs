/*
 * Delegate type that takes a Conference and a CustomVideoLayout as COM interfaces, then a
 * DVConferenceVideoLayoutMode and a DVConferenceControlReasonCode.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnVideoLayoutModeChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] CustomVideoLayout CustomVideoLayout, [In] DVConferenceVideoLayoutMode newModeValue, [In] DVConferenceControlReasonCode ReasonCode);
}
