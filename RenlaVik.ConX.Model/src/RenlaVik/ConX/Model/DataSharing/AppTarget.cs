/*
 * Represents one shareable application window as a Target and keeps its handle, bounds and
 * maximized flag current as accessibility events arrive. The constructor looks up the owning
 * process name and picks an IAppWindowSelector from a static factory keyed by that name, falling
 * back to DefaultAppWindowSelector. SelectWindow asks the selector which window an event concerns;
 * when one is named, Id moves to it and PeekWindow refreshes Rect and IsWindowMaximized.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;

namespace RenlaVik.ConX.Model.DataSharing
{
    public class AppTarget : Target, IAppTarget
    {
        public AppTarget(IntPtr id, IntPtr pid, string displName, Int32Rect rect, ImageSource icon = null)
            : base(id, displName, TargetType.AppWindow, rect, icon)
        {
            _ownerPID = pid;

            string procName = string.Empty;
            // GetProcessById throws ArgumentException when no process has this id, so a target
            // cannot be built for a process that has already exited.
            using(System.Diagnostics.Process proc = System.Diagnostics.Process.GetProcessById((int)pid))
            {
                procName = proc.ProcessName;
            }

            _windowSelector = CreateWindowSelector(procName, id);
        }

        public IntPtr PID { get { return _ownerPID; } }

        public bool IsMultiProc
        {
            get { return _windowSelector.IsMultiProc; }
        }

        public IntPtr SelectWindow(AccessibleEvents accEvent, IntPtr wnd)
        {
            var selWnd = _windowSelector.SelectWindow(accEvent, wnd);
            // A zero result leaves Id, Rect and IsWindowMaximized as they were.
            if (selWnd == IntPtr.Zero) return IntPtr.Zero;

            Id = selWnd;
            PeekWindow();

            return Id;
        }

        public void PeekWindow() 
        {
            Rect = DefaultAppWindowSelector.QueryWindowRect(Id);
            // Counts as maximized either the window's maximized state or a rectangle that fills
            // the screen.
            IsWindowMaximized = WinAPI.IsWindowMaximized(Id) || WinAPI.IsFullScreen(WinAPI.ToRECT(Rect), Id);
        }

        public bool IsWindowMaximized { get; private set; }

        private static IAppWindowSelector CreateWindowSelector(string procName, IntPtr wnd)
        {
            // Lookup uses the dictionary's default comparer, so the process name must match a key
            // exactly, case included.
            if (!_selectorFactory.ContainsKey(procName)) return new DefaultAppWindowSelector(wnd);

            return _selectorFactory[procName](wnd);
        }

        private IntPtr _backupId = IntPtr.Zero;

        private IntPtr _ownerPID = IntPtr.Zero;

        private static IDictionary<string, Func<IntPtr, IAppWindowSelector>> _selectorFactory 
            = new Dictionary<string, Func<IntPtr, IAppWindowSelector>>()
            {
                {"POWERPNT", w => new MSppWindowSelector("POWERPNT", w)},
            };

        private IAppWindowSelector _windowSelector;
    }
}
