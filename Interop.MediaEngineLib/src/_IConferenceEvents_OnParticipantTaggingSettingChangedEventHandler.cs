/*
 * Delegate type that takes Conference and Participant interfaces, a bool named newValue and a
 * DVParticipantReasonCode, kept out of COM export.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnParticipantTaggingSettingChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] bool newValue, [In] DVParticipantReasonCode ReasonCode);
}
