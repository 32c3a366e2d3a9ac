/*
 * Sets up message-waiting indication for a mailbox. It then answers, per DVMessageType, whether
 * messages are waiting and returns a summary object for that type.
 */
namespace MediaEngineLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("1509F345-CA7B-4C23-9B67-882EC9A37650"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible), ComImport]
    public interface IMWIMailbox {
        /// <summary>
        /// The enabled flag and the preferred mailbox URI are set together in one call.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void SetMailboxSettings([In] bool enabled, [In, MarshalAs(UnmanagedType.BStr)] string PreferredMailboxURI);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsMessageWaiting([In] DVMessageType tp);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        MessagesSummary GetMessagesSummary([In] DVMessageType tp);
    }
}
