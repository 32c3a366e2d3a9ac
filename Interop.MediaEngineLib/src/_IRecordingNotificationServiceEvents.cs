/*
 * Declares a dispatch-only COM interface with four calls, DispIds 1 to 4. Each reports a recording
 * state and reason code for one kind of object: a local recording session, a remote endpoint's
 * call, a conference or a participant. All four share the DVRecordingSessionState and
 * DVRSSReasonCode pair, so only the first argument tells them apart.
 */
namespace MediaEngineLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("4B10F520-EB52-40A3-9ABD-B2070EADA05A")]
    public interface _IRecordingNotificationServiceEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnLocalRecordingStateChanged([In, MarshalAs(UnmanagedType.Interface)] RecordingSession session, [In] DVRecordingSessionState State, [In] DVRSSReasonCode ReasonCode);
        /// <summary>
        /// The parameter named Call has the same name as its type but still binds to the Call
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void OnRemoteEndpointRecordingStateChanged([In, MarshalAs(UnmanagedType.Interface)] Call Call, [In] DVRecordingSessionState State, [In] DVRSSReasonCode ReasonCode);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnConferenceRecordingStateChanged([In, MarshalAs(UnmanagedType.Interface)] Conference conf, [In] DVRecordingSessionState State, [In] DVRSSReasonCode ReasonCode);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnParticipantRecordingStateChanged([In, MarshalAs(UnmanagedType.Interface)] Participant part, [In] DVRecordingSessionState State, [In] DVRSSReasonCode ReasonCode);
    }
}
