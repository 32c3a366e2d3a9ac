/*
 * Switches H.323 registration on and off with Enable and Disable. RegisterNow asks for
 * registration straight away, and SetH323Registration supplies host, port, alias, extension, ID,
 * password options and TTL.
 */
namespace MediaEngineLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("DFFF611C-1CB5-4A02-9875-0F6748071BE6"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    public interface IH323Registration {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void Enable();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void Disable();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void RegisterNow();
        /// <summary>
        /// Every parameter is an optional VARIANT marshalled as object, so a caller can pass only
        /// the ones it needs. Any argument left out is sent as a missing VARIANT rather than as
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void SetH323Registration([Optional, MarshalAs(UnmanagedType.Struct), In] object host, [In, MarshalAs(UnmanagedType.Struct), Optional] object port, [Optional, MarshalAs(UnmanagedType.Struct), In] object alias, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Extension, [MarshalAs(UnmanagedType.Struct), Optional, In] object ID, [MarshalAs(UnmanagedType.Struct), Optional, In] object UsePassword, [Optional, In, MarshalAs(UnmanagedType.Struct)] object password, [Optional, In, MarshalAs(UnmanagedType.Struct)] object savePassword, [In, MarshalAs(UnmanagedType.Struct), Optional] object TTL);
    }
}
