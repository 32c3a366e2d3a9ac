/*
 * Delegate type that takes Conference and Participant interfaces, a bool named video_mute and a
 * DVParticipantReasonCode, all marked as inbound only.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnParticipantVideoMuteNotificationCompleteEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] bool video_mute, [In] DVParticipantReasonCode ReasonCode);
}
