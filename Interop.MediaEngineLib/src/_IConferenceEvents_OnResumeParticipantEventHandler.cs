/*
 * Delegate type that takes Conference and Participant interfaces plus a DVParticipantReasonCode,
 * with no further state argument.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnResumeParticipantEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] DVParticipantReasonCode ReasonCode);
}
