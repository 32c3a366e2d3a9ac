/*
 * Exposes one dispatch call that returns device information as a single BSTR, marshalled into a
 * managed string for the caller to parse.
 */
namespace MediaEngineLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("F9C10CB8-03AC-4A4D-8446-60FE3949A7CC"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible), ComImport]
    public interface IHardwareCaps {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDevicesInformation();
    }
}
