/*
 * Delegate type that takes Conference and Participant interfaces, a DVParticipantState named
 * newState and a DVParticipantReasonCode.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnParticipantStateChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] DVParticipantState newState, [In] DVParticipantReasonCode ReasonCode);
}
