/*
 * Delegate type that takes a Conference and a Participant as COM interfaces, plus a DVMediaMode
 * value and a DVParticipantReasonCode.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnParticipantAudioModeChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] DVMediaMode new_mode, [In] DVParticipantReasonCode ReasonCode);
}
