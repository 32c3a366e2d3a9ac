/*
 * Follows an application whose content may move to a second window. It starts on the window it was
 * built with and switches to another window when that window is shown with
 * POWER_POINT_SLIDE_SHOW_CAPTION in its title. Once the second window stops existing, it falls
 * back to the first.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace RenlaVik.ConX.Model.DataSharing
{
    public class MSppWindowSelector : IAppWindowSelector
    {
        public MSppWindowSelector(string procName, IntPtr wnd)
        {
            _originalAppWnd = wnd;
            WindowHandle = wnd;
            _procName = procName;
        }

        public bool IsMultiProc { get { return true; } }

        public IntPtr SelectWindow(AccessibleEvents accEvent, IntPtr wnd)
        {
            var isCurWnd = WindowHandle == wnd;
            var isOrigWnd = _originalAppWnd == wnd;
            // Windows that are neither tracked handle and do not belong to a process with the same
            // name are dropped before the event kind is checked.
            if (!isCurWnd && !isOrigWnd && !IsAppWindow(wnd)) return IntPtr.Zero;

            if (!DefaultAppWindowSelector.HandledAccessibleEvents.Contains(accEvent)) return IntPtr.Zero;

            var isWnd = WinAPI.IsWindow(WindowHandle);
            if (!isWnd) 
            { 
                // Example: after switching to window S, once S is destroyed the next handled event
                // finds IsWindow(S) false and returns the original, even if wnd was some other
                // window.
                WindowHandle = _originalAppWnd; 
            }
            else
            {
                var title = Targets.AppNameFromHWND(wnd);
                // Switching happens only while the original is tracked and only on Show, so a
                // later matching window does not replace one already tracked.
                if (WindowHandle == _originalAppWnd && accEvent == AccessibleEvents.Show && title.Contains(POWER_POINT_SLIDE_SHOW_CAPTION)) 
                    WindowHandle = wnd;
            }

            return WindowHandle;
        }

        public IntPtr WindowHandle { get; private set; }

        private IntPtr _originalAppWnd = IntPtr.Zero;

        private bool IsAppWindow(IntPtr wnd)
        {
            uint processID = 0;
            WinAPI.GetWindowThreadProcessId(wnd, out processID);

            var res = false;
            try
            {
                using(var proc = Process.GetProcessById((int)processID))
                {
                    // Matches by process name, not process id, so windows of any process with that
                    // name pass.
                    res = _procName == proc.ProcessName;
                }
            }
            catch (Exception ex) 
            {
                System.Diagnostics.Debug.WriteLine("MSppWindowSelector::IsAppWindow::Error Msg:" + ex.Message);
                return false;
            }

            return res;
        }

        private string _procName = string.Empty;

        private const string POWER_POINT_SLIDE_SHOW_CAPTION = "PowerPoint Slide Show";
    }
}
