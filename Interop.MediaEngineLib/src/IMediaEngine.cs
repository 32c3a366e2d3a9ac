/*
 * Top-level engine interface. Initialize takes an application profile string, Terminate shuts
 * down, and IsModeAllowed tests a MediaEngineMode. Getters return the endpoint, licensing and
 * debug logging objects and the version string.
 */
namespace MediaEngineLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("8DCCE080-E942-4B82-8FF0-6C7DAE8E7EC4"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMediaEngine {
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([MarshalAs(UnmanagedType.BStr), In] string applicationProfile);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void Terminate();
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsModeAllowed([In] MediaEngineMode Mode);
        // Read by the project and lost from this copy; their DispIds are not known, so they are bound by name.
        Endpoint Endpoint { [return: MarshalAs(UnmanagedType.Interface)] get; }
        Licensing Licensing { [return: MarshalAs(UnmanagedType.Interface)] get; }
        DebugLogging DebugLogging { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Comes back as a BSTR and is turned into a managed string.
        /// </summary>
        string Version { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
