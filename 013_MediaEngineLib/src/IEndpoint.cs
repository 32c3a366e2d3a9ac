namespace MediaEngineLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual interface: members are reached by DispId, so the DispId values must match the type
    /// library rather than declaration order.
    /// </summary>
    [Guid("07A6F7E9-3463-4BBC-95D6-15FC09ED45CA"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    public interface IEndpoint {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Settings GetSettings([In, MarshalAs(UnmanagedType.BStr)] string settingsKey);
    }
}
