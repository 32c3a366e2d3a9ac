/*
 * Delegate type that takes Conference and Participant interfaces, four ints named xPosition,
 * yPosition, windowWidth and windowHeight, then a DVParticipantReasonCode.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IConferenceEvents_OnParticipantClickCompleteEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] int xPosition, [In] int yPosition, [In] int windowWidth, [In] int windowHeight, [In] DVParticipantReasonCode ReasonCode);
}
