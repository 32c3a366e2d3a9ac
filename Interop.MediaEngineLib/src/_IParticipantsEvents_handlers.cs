/*
 * Declares a managed-only delegate that mirrors OnParticipantCreated, with the same four
 * parameters and marshaling.
 */
namespace MediaEngineLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IParticipantsEvents_OnParticipantCreatedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] DVParticipantState State, [In] DVParticipantReasonCode ReasonCode);
}
