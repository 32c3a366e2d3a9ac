/*
 * Thumbnail contract: open on a window handle, update with a rectangle and transform matrix, then
 * close.
 */
using System;
using System.Windows.Media;
using static RenlaVik.ConX.Model.WinAPI;

namespace RenlaVik.ConX.Conversation.Utils
{
    internal interface IDwmThumbnail
    {
        void Open(IntPtr hwnd);

        void UpdateThumb(IntPtr hwnd, RECT rect, Matrix m);

        void Close();
    }
}
