/*
 * Exposes engine logging over COM: Log writes one entry with a level, category and message, and
 * InMemoryLogCompressed reads the stored log back.
 */
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComImport]
    [TypeIdentifier]
    [Guid("13DE6FF5-0005-46C0-8E28-C88C8B12C10C")]
    public interface IDebugLogging
    {
        [DispId(3)]
        void Log([In] DVLogLevel level, [In][MarshalAs(UnmanagedType.BStr)] string category, [In][MarshalAs(UnmanagedType.BStr)] string message);

        [DispId(4)]
        object InMemoryLogCompressed
        {
            // Returned as a VARIANT, so the managed type of the object depends on what the engine
            // places in it.
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(4)]
            get;
        }
    }
}
