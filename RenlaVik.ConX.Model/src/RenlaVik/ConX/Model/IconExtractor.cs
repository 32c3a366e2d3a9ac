/*
 * Finds a native window's icon handle and turns it into a System.Drawing.Icon or a WPF
 * ImageSource. GetAppIconRaw first asks the window itself through WM_GETICON for the big, small
 * and small2 icons. It then falls back to the window class's big and small icons, keeping the
 * first non-zero handle. GetAppIcon converts that icon into a bitmap source the size of the icon.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace RenlaVik.ConX.Model
{
    public class IconExtractor
    {
        public const int GCL_HICONSM = (-34);
        public const int GCL_HICON = (-14);

        public const int ICON_SMALL = 0;
        public const int ICON_BIG = 1;
        public const int ICON_SMALL2 = 2;

        public const int WM_GETICON = 0x7F;

        [DllImport("user32.dll", EntryPoint = "GetClassLong")]
        public static extern uint GetClassLongPtr32(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "GetClassLongPtr")]
        public static extern IntPtr GetClassLongPtr64(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        public static IntPtr GetClassLongPtr(IntPtr hWnd, int nIndex)
        {
            // A 64-bit process must call GetClassLongPtr, while 32-bit user32 exports only
            // GetClassLong, whose unsigned result is widened into an IntPtr.
            if (IntPtr.Size > 4)
                return GetClassLongPtr64(hWnd, nIndex);
            else
                return new IntPtr(GetClassLongPtr32(hWnd, nIndex));
        }

        public static System.Drawing.Icon GetAppIconRaw(IntPtr hwnd)
        {
            IntPtr iconHandle = IntPtr.Zero;

            try
            {
                // SendMessage waits for the target window's thread to handle the message, so a
                // window that does not respond stalls this call.
                iconHandle = SendMessage(hwnd, WM_GETICON, ICON_BIG, 0);

                if (iconHandle == IntPtr.Zero)
                    iconHandle = SendMessage(hwnd, WM_GETICON, ICON_SMALL, 0);

                if (iconHandle == IntPtr.Zero)
                    iconHandle = SendMessage(hwnd, WM_GETICON, ICON_SMALL2, 0);

                if (iconHandle == IntPtr.Zero)
                    iconHandle = GetClassLongPtr(hwnd, GCL_HICON);

                if (iconHandle == IntPtr.Zero)
                    iconHandle = GetClassLongPtr(hwnd, GCL_HICONSM);
            }
            catch (Exception)
            {
                // Ignore
            }

            // Null when every query returned zero, or when one threw before any handle was found.
            if (iconHandle == IntPtr.Zero)
                return null;

            // Icon.FromHandle does not take ownership, so disposing the result leaves the window's
            // or class's icon intact.
            return System.Drawing.Icon.FromHandle(iconHandle);
        }

        public static ImageSource GetAppIcon(IntPtr hwnd)
        {
            using (System.Drawing.Icon icon = GetAppIconRaw(hwnd))
            {
                if (icon == null)
                    return null;

                return Imaging.CreateBitmapSourceFromHIcon(icon.Handle,
                    new System.Windows.Int32Rect(0, 0, icon.Width, icon.Height),
                    BitmapSizeOptions.FromEmptyOptions());
            }
        }
    }
}
