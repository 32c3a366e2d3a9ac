/*
 * Reads and switches the ICE state, and sets the STUN and TURN servers, credentials and transport
 * types used for firewall traversal.
 */
namespace MediaEngineLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("CB3D3161-1B4B-4A35-AB2F-6EB29E285FFD"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    public interface IIceFirewallTraversal {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsIceEnabled();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void EnableICE([In] bool Enable);
        /// <summary>
        /// Each argument is an optional VARIANT marshalled as object. Any of them can be left out
        /// and is then sent as a missing value instead of null.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void SetFirewallTraversal([Optional, MarshalAs(UnmanagedType.Struct), In] object stunServer, [MarshalAs(UnmanagedType.Struct), In, Optional] object turnServer, [MarshalAs(UnmanagedType.Struct), In, Optional] object Username, [MarshalAs(UnmanagedType.Struct), Optional, In] object password, [In, Optional, MarshalAs(UnmanagedType.Struct)] object TransportTypes);
    }
}
