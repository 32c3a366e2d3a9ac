using System;
using System.Runtime.InteropServices;

namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// The desktop window manager calls: live thumbnails of shared windows, and window bounds as
    /// they are drawn. They run on Windows only.
    /// </summary>
    public static class Dwm
    {
        private const int DWMWA_EXTENDED_FRAME_BOUNDS = 9;

        [StructLayout(LayoutKind.Sequential)]
        public struct DWM_THUMBNAIL_PROPERTIES
        {
            public int dwFlags;
            public WinAPI.RECT rcDestination;
            public WinAPI.RECT rcSource;
            public byte opacity;
            [MarshalAs(UnmanagedType.Bool)]
            public bool fVisible;
            [MarshalAs(UnmanagedType.Bool)]
            public bool fSourceClientAreaOnly;
        }

        [DllImport("dwmapi.dll")]
        public static extern int DwmRegisterThumbnail(IntPtr hwndDestination, IntPtr hwndSource, out IntPtr phThumbnailId);

        [DllImport("dwmapi.dll")]
        public static extern int DwmUnregisterThumbnail(IntPtr hThumbnailId);

        [DllImport("dwmapi.dll")]
        public static extern int DwmQueryThumbnailSourceSize(IntPtr hThumbnail, out WinAPI.PSIZE pSize);

        [DllImport("dwmapi.dll")]
        public static extern int DwmUpdateThumbnailProperties(IntPtr hThumbnailId, ref DWM_THUMBNAIL_PROPERTIES ptnProperties);

        [DllImport("dwmapi.dll")]
        private static extern int DwmGetWindowAttribute(IntPtr hwnd, int dwAttribute, out WinAPI.RECT pvAttribute, int cbAttribute);

        /// <summary>
        /// The window's bounds as drawn on screen, without the invisible resize borders that
        /// WinAPI.GetWindowRect counts in; that one is used where the window manager can't say.
        /// </summary>
        public static WinAPI.RECT GetWindowRect(IntPtr hWnd)
        {
            WinAPI.RECT rect;
            try
            {
                if (DwmGetWindowAttribute(hWnd, DWMWA_EXTENDED_FRAME_BOUNDS, out rect, Marshal.SizeOf(typeof(WinAPI.RECT))) == 0)
                {
                    return rect;
                }
            }
            catch (DllNotFoundException)
            {
                // No window manager on this system.
            }

            WinAPI.GetWindowRect(hWnd, out rect);
            return rect;
        }
    }
}
