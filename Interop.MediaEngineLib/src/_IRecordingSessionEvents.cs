/*
 * Declares a dispatch-only COM interface with a single call, DispId 1, that reports a recording
 * session's new state and reason code.
 */
namespace MediaEngineLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("C840CC69-88C8-4927-AD4D-C62C2554263C")]
    public interface _IRecordingSessionEvents
    {
        /// <summary>
        /// No session argument is passed, so a receiver must already know which session it is
        /// listening to.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnStateChanged([In] DVRecordingSessionState State, [In] DVRSSReasonCode ReasonCode);
    }
}
