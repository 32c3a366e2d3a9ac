/*
 * Delegate type, hidden from COM export by ComVisible(false), that takes a Conference, a
 * Participant, three bool flags and a DVParticipantReasonCode, all passed inbound.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnMuteParticipantEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] bool muted_via_focus, [In] bool is_self_mute, [In] bool is_remote_mute, [In] DVParticipantReasonCode ReasonCode);
}
