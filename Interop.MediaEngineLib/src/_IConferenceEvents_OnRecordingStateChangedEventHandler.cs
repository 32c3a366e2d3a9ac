/*
 * Delegate type that takes Conference and Participant interfaces, a DVRecordingSessionState and a
 * DVRSSReasonCode in place of a DVParticipantReasonCode.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnRecordingStateChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] DVRecordingSessionState State, [In] DVRSSReasonCode reason_code);
}
