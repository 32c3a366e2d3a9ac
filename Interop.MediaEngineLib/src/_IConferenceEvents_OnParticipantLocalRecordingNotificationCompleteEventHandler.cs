/*
 * Delegate type that takes Conference and Participant interfaces, a bool named is_active and a
 * DVParticipantReasonCode; ComVisible(false) keeps it out of COM export.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnParticipantLocalRecordingNotificationCompleteEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] bool is_active, [In] DVParticipantReasonCode ReasonCode);
}
