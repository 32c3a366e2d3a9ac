/*
 * Declares a dispatch-only COM interface with two calls, DispIds 1 and 2, that report a
 * participant created in or removed from a conference. State and reason are given only on
 * creation.
 */
namespace MediaEngineLib
{
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("38454D88-A476-4A73-A5E2-29484400DB23")]
    public interface _IParticipantsEvents
    {
        /// <summary>
        /// Both the conference and the participant arrive as COM interface pointers. State and
        /// ReasonCode describe the participant at the moment it is created.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnParticipantCreated([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant, [In] DVParticipantState State, [In] DVParticipantReasonCode ReasonCode);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnParticipantRemoved([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant);
    }
}
