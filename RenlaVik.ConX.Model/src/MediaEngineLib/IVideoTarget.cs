/*
 * Passes a video area's width and height, as unsigned ints, in one call.
 */
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
    [ComImport]
    [TypeIdentifier]
    [Guid("786AC750-0493-489C-A6A4-6A5DCB55714D")]
    public interface IVideoTarget
    {
        [DispId(1)]
        void ApplyVideoAreaSize([In] uint width, [In] uint height);
    }
}
