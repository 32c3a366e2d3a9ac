using System;
using System.Windows.Forms;

namespace RenlaVik.ConX.Model.DataSharing
{

    /// <summary>
    /// A window picked as a sharing target; PID is held as an IntPtr instead of an int.
    /// </summary>
    public interface IAppTarget
    {
        /// <summary>
    /// Gets the PID.
    /// </summary>
    /// <value>The PID.</value>
    IntPtr PID { get; }

        /// <summary>
        /// Selects the window.
        /// </summary>
        /// <param name="accEvent">The acc event.</param>
        /// <param name="wnd">The WND.</param>
        /// <returns>IntPtr.</returns>
        IntPtr SelectWindow(AccessibleEvents accEvent, IntPtr wnd);

        /// <summary>
        /// Peeks the window.
        /// </summary>
        void PeekWindow();

        /// <summary>
        /// Gets a value indicating whether this instance is window maximized.
        /// </summary>
        /// <value><c>true</c> if this instance is window maximized; otherwise, <c>false</c>.</value>
        bool IsWindowMaximized { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is multi proc.
        /// </summary>
        /// <value><c>true</c> if this instance is multi proc; otherwise, <c>false</c>.</value>
        bool IsMultiProc { get; }
    }
}
