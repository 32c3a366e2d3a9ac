/*
 * Tracks one fixed window handle. SelectWindow reports that handle only for events in
 * HandledAccessibleEvents that concern exactly that window, and returns zero otherwise.
 * MSppWindowSelector also uses the static event list, and AppTarget uses QueryWindowRect.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;

namespace RenlaVik.ConX.Model.DataSharing
{
    public class DefaultAppWindowSelector : IAppWindowSelector
    {
        public DefaultAppWindowSelector(IntPtr wnd)
        {
            WindowHandle = wnd;
        }

        public bool IsMultiProc { get { return false; } }

        public IntPtr SelectWindow(AccessibleEvents accEvent, IntPtr wnd)
        {
            // Both the event kind and the window must match; either mismatch gives IntPtr.Zero,
            // which AppTarget treats as no change.
            if (!HandledAccessibleEvents.Contains(accEvent) || WindowHandle != wnd) return IntPtr.Zero;

            return WindowHandle;
        }

        public IntPtr WindowHandle { get; private set; }

        public static List<AccessibleEvents> HandledAccessibleEvents
        { 
            get
            {
                // A new list is built on every read, so a caller that changes its copy affects no
                // other caller.
                return new List<AccessibleEvents>() 
                { 
                    AccessibleEvents.LocationChange, AccessibleEvents.Focus, AccessibleEvents.SystemForeground,
                    AccessibleEvents.SystemCaptureEnd, AccessibleEvents.SystemMoveSizeEnd, AccessibleEvents.SystemMinimizeEnd,
                    AccessibleEvents.Destroy, AccessibleEvents.Show, AccessibleEvents.Hide,
                };
            }
        }

        public static Int32Rect QueryWindowRect(IntPtr wnd)
        {
            // Converts edge coordinates to an origin plus size through RECT's Width and Height.
            WinAPI.RECT wr = Dwm.GetWindowRect(wnd);

            return new Int32Rect(wr.Left, wr.Top, wr.Width, wr.Height);
        }
    }
}
