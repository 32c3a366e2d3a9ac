/*
 * Lists the monitors and top-level application windows that can be offered for sharing, and
 * reports how each list changed since the last query. Monitors and Applications rebuild their list
 * on every read and store it in _monitors or _applications. The Delta properties copy the stored
 * list first, re-read it, and pass both lists to TargetsDelta, which flags entries New, Modified
 * or Deleted. Window filtering runs through IsWindowShareable, and CoreWindow-class windows are
 * handled apart: they are skipped on Windows 10 or later and gathered by a separate walk of the
 * desktop's children on earlier systems. GetMonitorNumber and GetAppWindowHandle turn target id
 * strings back into a monitor number or a window handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Interop;
using RenlaVik.ConX.Assets.Properties;

namespace RenlaVik.ConX.Model.DataSharing
{
    public class Targets : ITargets
    {
        public Targets(IntPtr skipHandle)
        {
            // The OS check runs once here and is cached for all later queries.
            _isWindows10OrGreater = Os.IsWindows10OrGreater();

            // QueryApps leaves out this one window; GetAppWindowHandle does not.
            _handleForSkip = skipHandle;
        }

        /// <summary>
        /// IntPtr.Zero is not a valid window handle, so no enumerated window is skipped.
        /// </summary>
        public Targets() : this(IntPtr.Zero) { }

        public IList<ITarget> Monitors
        {
            get
            {
                var targets = new List<ITarget>();
                WinAPI.EnumDisplayMonitors(IntPtr.Zero, IntPtr.Zero, delegate(IntPtr hMonitor, IntPtr hdcMonitor, 
                    ref WinAPI.RECT lprcMonitor, IntPtr dwData)
                {
                    var mi = new WinAPI.MONITORINFOEX();
                    mi.Init();
                    // Returning false ends EnumDisplayMonitors, so monitors after one whose info
                    // cannot be read are not listed.
                    if (!WinAPI.GetMonitorInfo(hMonitor, ref mi)) return false;

                    // The Id is the monitor number taken from the device name, while DisplayName
                    // starts as the device name and is rewritten by UpdateMonitorsList.
                    targets.Add(new Target(new IntPtr(GetMonitorNumber(mi.DeviceName)), mi.DeviceName, TargetType.Monitor, 
                                           WinAPI.ToInt32Rect(mi.Monitor), null));

                    return true;
                }, IntPtr.Zero);

                UpdateMonitorsList(targets);

                _monitors = targets;

                return targets;
            }
        }

        public IList<ITarget> MonitorsDelta
        {
            get
            {
                // The copy must be taken before Monitors runs, because reading Monitors replaces
                // _monitors with the fresh list.
                var oldISet = new List<ITarget>(_monitors);

                var newISet = Monitors;

                var delta = TargetsDelta(oldISet, newISet);

                _monitors = newISet;

                return delta;
            }
        }

        public IList<ITarget> Applications
        {
            get 
            {
                _applications = QueryApps(false);

                return _applications;
            }
        }

        public IList<ITarget> ApplicationsDelta
        {
            get
            {
                // The copy must come first, as in MonitorsDelta, because Applications overwrites
                // _applications.
                var oldISet = new List<ITarget>(_applications);

                var newISet = Applications;

                var delta = TargetsDelta(oldISet, newISet);

                _applications = newISet;

                return delta;
            }
        }

        /// <summary>
        /// Builds a fresh list on every call; with ignoreTitle true, untitled windows are kept with
        /// an empty DisplayName.
        /// </summary>
        public IList<ITarget> QueryApps(bool ignoreTitle)
        {
            var targets = new List<ITarget>();

            // Any exception reaching this try is swallowed: targets added before it are still
            // returned, and the second pass still runs on older systems.
            try
            {
                WinAPI.EnumWindows(delegate(IntPtr hWnd, ref IntPtr data)
                                   {
                                       if (IsWindowShareable(hWnd) && !hWnd.Equals(_handleForSkip))
                                       {
                                           // On Windows 10 or later, CoreWindow-class windows are
                                           // left out entirely; earlier systems collect them in
                                           // the second pass below.
                                           if (_isWindows10OrGreater && IsMetroStyleWindow(hWnd)) return true;

                                           var appName = AppNameFromHWND(hWnd);
                                           
                                           if (!ignoreTitle && string.IsNullOrEmpty(appName)) return true;

                                           uint processId = 0;
                                           WinAPI.GetWindowThreadProcessId(hWnd, out processId);

                                           // Rect starts empty and is filled only when the
                                           // AppTarget's PeekWindow runs.
                                           targets.Add(new AppTarget(hWnd, new IntPtr(processId), appName, Int32Rect.Empty));
                                       }
                                       
                                       return true;
                                   }, IntPtr.Zero);
            }
            catch (Exception) { }

            if (!_isWindows10OrGreater)
            {
                try
                {
                    // This pass skips IsWindowShareable and checks only the class name and the
                    // skip handle.
                    EnumDesktopWindows(delegate(IntPtr hWnd, ref IntPtr data)
                                       {
                                           if (IsMetroStyleWindow(hWnd) && !hWnd.Equals(_handleForSkip))
                                           {
                                               var appName = AppNameFromHWND(hWnd);
                                       
                                               if (!ignoreTitle && string.IsNullOrEmpty(appName)) return true;

                                               uint processId = 0;
                                               WinAPI.GetWindowThreadProcessId(hWnd, out processId);

                                               targets.Add(new AppTarget(hWnd, new IntPtr(processId), appName, Int32Rect.Empty));
                                           }

                                           return true;
                                       }, IntPtr.Zero);
                }
                catch (Exception) { }
            }

            return targets;
        }

        /// <summary>
        /// Lets enumeration callbacks report back: IsInvalid starts true and is cleared only when
        /// the sought id is found.
        /// </summary>
        private class TargetNameValidationInfo
        {
            public TargetNameValidationInfo(string id)
            {
                Id = id;

                IsInvalid = true;
            }

            public string Id { get; private set; }

            public bool IsInvalid { get; set; }
        }

        /// <summary>
        /// Adds the matching handle for GetAppWindowHandle.
        /// </summary>
        private class WindowTargetNameValidationInfo : TargetNameValidationInfo
        {
            public WindowTargetNameValidationInfo(string name) : base(name)
            {
                WindowHandle = IntPtr.Zero;
            }

            public IntPtr WindowHandle { get; set; }
        }

        /// <summary>
        /// Each call walks all monitors again, so the Monitors getter does one extra full
        /// enumeration per monitor.
        /// </summary>
        public long GetMonitorNumber(string targetId)
        {
            TargetNameValidationInfo info = new TargetNameValidationInfo(targetId);

            WinAPI.EnumDisplayMonitors(IntPtr.Zero, IntPtr.Zero, delegate(IntPtr hMonitor, IntPtr hdcMonitor, ref WinAPI.RECT lprcMonitor, IntPtr dwData)
            {
                var mi = new WinAPI.MONITORINFOEX();
                mi.Init();
                if (!WinAPI.GetMonitorInfo(hMonitor, ref mi)) return false;

                if (info.Id == mi.DeviceName)
                {
                    info.IsInvalid = false;
                    return false;
                }

                return true;

            }, IntPtr.Zero);

            // Throws ArgumentException when no monitor has this device name.
            if (info.IsInvalid) throw new ArgumentException();

            // Only the final character is parsed: a device name ending in 2 gives 2, and a
            // non-digit there makes int.Parse throw FormatException.
            return int.Parse(info.Id.Substring(info.Id.Length - 1, 1));
        }

        /// <summary>
        /// targetId is the window handle written as a decimal integer; for example, handle 0x1A2B
        /// matches "6699".
        /// </summary>
        public IntPtr GetAppWindowHandle(string targetId)
        {
            var info = new WindowTargetNameValidationInfo(targetId);

            WinAPI.EnumWindows(delegate(IntPtr hWnd, ref IntPtr data)
            {
                if (IsWindowShareable(hWnd))
                {
                    // Untitled windows never match, just as QueryApps hides them by default.
                    if (string.IsNullOrEmpty(AppNameFromHWND(hWnd))) return true;

                    if (info.Id == Convert.ToString(hWnd.ToInt32()))
                    {
                        info.IsInvalid = false;
                        info.WindowHandle = hWnd;
                        return false;
                    }
                }

                return true;
            }, IntPtr.Zero);

            // The CoreWindow walk runs whenever the first pass finds nothing, whatever the OS
            // version.
            if (info.IsInvalid)
            {
                EnumDesktopWindows(delegate(IntPtr hWnd, ref IntPtr data)
                {
                    if (IsMetroStyleWindow(hWnd))
                    {
                        if (string.IsNullOrEmpty(AppNameFromHWND(hWnd))) return true;

                        if (info.Id == Convert.ToString(hWnd.ToInt32()))
                        {
                            info.IsInvalid = false;
                            info.WindowHandle = hWnd;
                            return false;
                        }
                    }

                    return true;
                }, IntPtr.Zero);
            }

            // Throws ArgumentException when neither pass finds the handle.
            if (info.IsInvalid) throw new ArgumentException();

            return info.WindowHandle;
        }

        /// <summary>
        /// Serves both display names and, in MSppWindowSelector, caption matching; an untitled
        /// window yields the empty string, never null.
        /// </summary>
        public static string AppNameFromHWND(IntPtr hWnd)
        {
            int length = WinAPI.GetWindowTextLength(hWnd);
            if (length == 0) return string.Empty;

            // The capacity is twice the reported length; for example, length 12 gives 24, and
            // GetWindowText is told that size, which leaves room for the terminating null.
            StringBuilder sb = new StringBuilder(length * 2);
            WinAPI.GetWindowText(hWnd, sb, sb.Capacity);
            return sb.ToString();
        }

        /// <summary>
        /// Example: old {1 "A", 2 "B"} and new {2 "C", 3 "D"} give 1 Deleted, 2 Modified and 3 New,
        /// while a target whose Id and name both match is left out. Old objects are reused and
        /// changed in place, taking the new name when modified, and new-only objects get their Flag
        /// set, so both input lists see these edits.
        /// </summary>
        private static IList<ITarget> TargetsDelta(IList<ITarget> old_set, IList<ITarget> new_set)
        {
            IList<ITarget> set = new List<ITarget>();
            foreach (var oldTarget in old_set)
            {
                // SingleOrDefault throws InvalidOperationException if the new set holds two
                // targets with this Id; the same holds for the old set below.
                var newTarget = new_set.SingleOrDefault(t => t.Id == oldTarget.Id);

                var dflag = DeltaFlag.Deleted;

                var oldName = oldTarget.DisplayName;

                if (newTarget != null)
                {
                    if (oldTarget.DisplayName == newTarget.DisplayName) continue;

                    oldName = newTarget.DisplayName;

                    dflag = DeltaFlag.Modified;
                }

                oldTarget.DisplayName = oldName;
                
                oldTarget.Flag = dflag;

                set.Add(oldTarget);
            }

            foreach (var newTarget in new_set)
            {
                if (old_set.SingleOrDefault(t => t.Id == newTarget.Id) != null) continue;

                newTarget.Flag = DeltaFlag.New;
                    
                set.Add(newTarget);
            }

            return set;
        }

        /// <summary>
        /// Returns true only for a visible, non-child, activatable window that is not a tool
        /// window, has a non-empty bounding rectangle and whose class lacks the no-close style.
        /// </summary>
        private bool IsWindowShareable(IntPtr hWnd)
        {
            // Start checking to see if the window is displayed
           if (!WinAPI.IsWindowVisible(hWnd)) return false;

           // Filter out child windows
           int style = WinAPI.GetWindowLong(hWnd, WinAPI.GWL_STYLE);
           if (WinAPI.WS_CHILD == (WinAPI.WS_CHILD & style)) return false;
           
           int exstyle = WinAPI.GetWindowLong(hWnd, WinAPI.GWL_EXSTYLE);

           // Filter out tool windows
           if (WinAPI.WS_EX_TOOLWINDOW == (WinAPI.WS_EX_TOOLWINDOW & exstyle)) return false;

           // Filter out windows that cannot be activated
           const int noActivate = 0x08000000;
           if (noActivate == (noActivate & exstyle)) return false;

            WinAPI.RECT appWindowRECT;
            // A failed rectangle query or a zero-area window is not offered.
            if (!WinAPI.GetWindowRect(hWnd, out appWindowRECT)) return false;
            if (WinAPI.IsRectEmpty(ref appWindowRECT)) return false;

            const int GCL_STYLE = -26;

            // Filter out popup menus
            const uint CS_NO_CLOSE = 0x0200;

            // Reads the class style, which all windows of the class share, not the window's own
            // style.
            var classStyles = WinAPI.GetClassLong(hWnd, GCL_STYLE);
            if (CS_NO_CLOSE == (CS_NO_CLOSE & classStyles)) return false;

            return true;
        }

        private bool IsMetroStyleWindow(IntPtr hWnd)
        {
            var cname = new StringBuilder(256);
            var length = WinAPI.GetClassName(hWnd, cname, cname.Capacity);
            // A zero length means GetClassName failed, and the window is treated as not
            // CoreWindow.
            if (length == 0) return false;

            var res = cname.ToString() == CORE_WINDOW_CLASS_NAME;

            return res;
        }

        /// <summary>
        /// Walks the desktop's direct children with FindWindowEx, passing the previous child so
        /// each call returns the next one. The walk ends when no window is returned, when proc
        /// returns false (result false), or after MAX_METRO_WINDOWS callbacks.
        /// </summary>
        private bool EnumDesktopWindows(WinAPI.EnumWindowsProc proc, IntPtr lparam)
        {
            var result = true;

            var desktopWnd = WinAPI.GetDesktopWindow();

            var hChild = IntPtr.Zero;
            var cnt = 0;

            do
            {
                // Null class and title are passed, so every child window is matched.
                hChild = WinAPI.FindWindowEx(desktopWnd, hChild, null, null);
                // FindWindowEx gives zero after the last child, which fails IsWindow and stops the
                // loop.
                if (!WinAPI.IsWindow(hChild)) break;

                if (!proc(hChild, ref lparam))
                {
                    result = false;
                    break;
                }

                cnt++;
            } while (cnt < MAX_METRO_WINDOWS);

            return result;
        }

        /// <summary>
        /// With exactly one monitor, its name becomes ShareMonitor_SingleFormat as is. Otherwise
        /// each name is rebuilt from its last character; for example, a device name ending in 3
        /// gives ShareMonitor_MaskFormat formatted with 3.
        /// </summary>
        private void UpdateMonitorsList(IEnumerable<ITarget> collection)
        {
            if (collection != null && collection.Count() == 1)
            {
                try
                {
                    collection.ElementAt(0).DisplayName = Resources.ShareMonitor_SingleFormat;
                }
                catch (Exception) { }
                
                return;
            }

            foreach (var target in collection)
            {
                try
                {
                    // GetNumericValue returns -1 for a non-digit, so that case formats -1 rather
                    // than failing; an empty name throws here and keeps its old name.
                    var n = (int)Char.GetNumericValue(target.DisplayName, target.DisplayName.Length - 1);
                    target.DisplayName = string.Format(Resources.ShareMonitor_MaskFormat, n);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Caps the desktop child walk in EnumDesktopWindows at 1000 windows.
        /// </summary>
        private const int MAX_METRO_WINDOWS = 1000;

        private bool _isWindows10OrGreater;

        private IList<ITarget> _monitors = new List<ITarget>();

        private IList<ITarget> _applications = new List<ITarget>();

        private IntPtr _handleForSkip = IntPtr.Zero;

        private const string CORE_WINDOW_CLASS_NAME = "Windows.UI.Core.CoreWindow";
    }
}
