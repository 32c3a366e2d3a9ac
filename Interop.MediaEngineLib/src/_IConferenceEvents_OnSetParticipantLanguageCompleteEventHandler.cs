/*
 * Delegate type that takes Conference and Participant COM interfaces and a
 * DVParticipantReasonCode; ComVisible(false) keeps it out of COM export.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnSetParticipantLanguageCompleteEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] DVParticipantReasonCode ReasonCode);
}
