/*
 * Delegate type that takes Conference and Participant interfaces, a
 * DVParticipantSelfVideoVisibility value and a DVParticipantReasonCode, all marked [In].
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnParticipantSelfVideoVisibilityChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] DVParticipantSelfVideoVisibility SelfVideoVisibility, [In] DVParticipantReasonCode ReasonCode);
}
