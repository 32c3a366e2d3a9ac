/*
 * Receives raw video samples as an unmanaged pointer with a byte size and a stride, plus separate
 * notices when the pixel size or sample format changes.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComImport]
    [TypeIdentifier]
    [Guid("4E4D1679-B2F8-4F6C-80E4-7331DC7C6398")]
    public interface IVideoFrameConsumer
    {
        [DispId(1)]
        void OnSample([In] IntPtr buffer, [In] int bufSize, [In] int stride);

        [DispId(2)]
        void OnMediaCharacteristicsChanged([In] int pixelWidth, [In] int pixelHeight, [In] SampleFormats format);
    }
}
