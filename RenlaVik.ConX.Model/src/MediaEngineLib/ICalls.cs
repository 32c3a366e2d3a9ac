/*
 * Dispatch interface for the call collection. It can be enumerated, it reports whether a new call
 * may be started and why, and it creates outgoing calls, with each member bound by DispId.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
        [ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        [ComVisible(true)]
        [Guid("C1E68B21-0F1C-4781-A32C-800DCB4D23E6")]
        [DefaultMember("Item")]
        public interface ICalls : System.Collections.IEnumerable
        {
            [DispId(3)]
            bool IsNewCallAllowed
            {
                get;
            }

            /// <summary>
            /// Typed as DVNewCallAllowedReasonCode, the companion value to IsNewCallAllowed.
            /// </summary>
            [DispId(4)]
            DVNewCallAllowedReasonCode ReasonCode
            {
                get;
            }

            /// <summary>
            /// RemoteDisplayName is an object marshaled as a VARIANT and marked Optional, so C#
            /// callers may leave it out and Type.Missing is passed in its place. RemoteURL is
            /// always sent as a BSTR.
            /// </summary>
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            Call CreateNewCall
            (
                [MarshalAs(UnmanagedType.BStr), In]
                string RemoteURL,

                [MarshalAs(UnmanagedType.Struct), In, Optional]
                object RemoteDisplayName
            );
        }
}
