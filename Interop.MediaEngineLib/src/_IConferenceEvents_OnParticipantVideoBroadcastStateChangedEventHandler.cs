/*
 * Delegate type that takes Conference and Participant interfaces, a
 * DVParticipantVideoBroadcastState value and a DVParticipantReasonCode; ComVisible(false) hides it
 * from COM.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnParticipantVideoBroadcastStateChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] DVParticipantVideoBroadcastState VideoBroadcastState, [In] DVParticipantReasonCode ReasonCode);
}
