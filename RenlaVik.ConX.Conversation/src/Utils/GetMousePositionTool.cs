namespace RenlaVik.ConX.Conversation.Utils
{
    using System.Runtime.InteropServices;
    using System.Windows;

    /// <summary>
    /// Tool class to get mouse cordinates. We used User32.dll here because we couldn't get 
    /// Windows cordinates anywhere else.
    /// </summary>
    internal class GetMousePositionTool
    {
        /// <summary>
        /// Returns screen coordinates in physical pixels, not WPF device-independent units.
        /// </summary>
        [DllImport(@"user32.dll")]
        private static extern bool GetCursorPos(out POINT lpPoint);

        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;

            public static implicit operator Point(POINT point)
            {
                return new Point(point.X, point.Y);
            }
        }

        public static Point GetCursorPosition()
        {
            POINT lpPoint;
            // The return value is ignored, so on failure the result is the default point (0, 0).
            GetCursorPos(out lpPoint);

            return lpPoint;
        }
    }
}
