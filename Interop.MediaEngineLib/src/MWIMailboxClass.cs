/*
 * Declares a COM-creatable mailbox class whose three methods have no managed body and are carried
 * out through COM, with calls dispatched by IDs 6, 7 and 8.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace MediaEngineLib
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("D88CCF2A-9B11-4775-9951-40CCAC371D48")]
    [ClassInterface(ClassInterfaceType.None)]
    public class MWIMailboxClass : IMWIMailbox, MWIMailbox
    {
        /// <summary>
        /// The URI string crosses into COM as a BSTR, alongside the enabled flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void SetMailboxSettings([In] bool enabled, [In, MarshalAs(UnmanagedType.BStr)] string PreferredMailboxURI);

        /// <summary>
        /// The DVMessageType argument picks which kind of message is checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern bool IsMessageWaiting([In] DVMessageType tp);

        /// <summary>
        /// The result comes back as a COM interface pointer, exposed as MessagesSummary.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MessagesSummary GetMessagesSummary([In] DVMessageType tp);
    }
}
