/*
 * Declares a COM Dispose method called through the IUnknown vtable rather than by dispatch. Inside
 * MediaEngineLib its name hides System.IDisposable.
 */
namespace MediaEngineLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("53700265-C243-425F-A31A-31012841844B"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IDisposable {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Dispose();
    }
}
