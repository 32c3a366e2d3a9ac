/*
 * Delegate type that takes Conference and Participant interfaces, one bool named audio_mute and a
 * DVParticipantReasonCode, none of them visible to COM.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnParticipantAudioMuteNotificationCompleteEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] bool audio_mute, [In] DVParticipantReasonCode ReasonCode);
}
