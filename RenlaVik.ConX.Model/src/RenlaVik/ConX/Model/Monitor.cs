/*
 * Captures a screen region into a System.Drawing bitmap and converts it to a WPF BitmapSource
 * scaled to the requested size. A failed capture returns null, and a failed conversion also leaves
 * the result null. Once the capture succeeds, the bitmap is disposed whether or not the conversion
 * works.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using static RenlaVik.ConX.Model.WinAPI;

namespace RenlaVik.ConX.Model
{
    public static class Monitor
    {
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        public static ImageSource CreateBitmapSource(RECT monitorRect, int sourceWidth, int sourceHeight)
        {
            Bitmap screenshot = null;

            try
            {
                screenshot = new Bitmap(monitorRect.Width, monitorRect.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (var screenGraph = Graphics.FromImage(screenshot))
                {
                    // Copies from the rectangle's top-left screen coordinate to the bitmap origin,
                    // using the rectangle's width and height as the bitmap size.
                    screenGraph.CopyFromScreen(monitorRect.Left, monitorRect.Top, 0, 0, screenshot.Size);
                }
            }
            catch (Exception)
            {
                return null;
            }

            // GetHbitmap creates a separate GDI bitmap that the garbage collector does not free,
            // so it is released with DeleteObject once the WPF source exists.
            var screenBitmap = IntPtr.Zero;
            ImageSource screenImage = null;
            try
            {
                // Get image data
                screenBitmap = screenshot.GetHbitmap();

                // Create WPF image source (BitmapSource)
                screenImage = Imaging.CreateBitmapSourceFromHBitmap(
                    screenBitmap,
                    IntPtr.Zero,
                    System.Windows.Int32Rect.Empty,
                    BitmapSizeOptions.FromWidthAndHeight(sourceWidth, sourceHeight));

                // Release unmanaged data
                DeleteObject(screenBitmap);
            }
            catch (Exception)
            {
                // Ignore
            }

            // Release resources
            screenshot?.Dispose();

            return screenImage;
        }
    }
}
