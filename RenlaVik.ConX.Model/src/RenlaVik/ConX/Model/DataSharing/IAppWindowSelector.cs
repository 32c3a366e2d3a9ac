/*
 * Declares a window selector that returns a window handle for an accessibility event and a window,
 * and exposes the current handle and a multi-process flag.
 */
using System;
using System.Windows.Forms;

namespace RenlaVik.ConX.Model.DataSharing
{
    /// <summary>
    /// Window selector.
    /// </summary>
    public interface IAppWindowSelector
    {
        IntPtr SelectWindow(AccessibleEvents accEvent, IntPtr wnd);

        IntPtr WindowHandle { get; }

        bool IsMultiProc { get; }
    }
}
