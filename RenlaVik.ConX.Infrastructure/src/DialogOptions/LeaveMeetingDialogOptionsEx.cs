/*
 * Describes the leave-meeting dialog at 360 by 380, passing its own view Uri under "NAV_PARAM".
 */
using RenlaVik.ConX.Infrastructure.Interfaces;
using System;
using System.Windows;

namespace RenlaVik.ConX.Infrastructure.DialogOptions
{
    public class LeaveMeetingDialogOptionsEx : DialogOptionsEx
    {
        private static readonly double _DEFAULT_LEAVE_MEETING_DIALOG_WINDOW_WIDTH = 360;
        private static readonly double _DEFAULT_LEAVE_MEETING_DIALOG_WINDOW_HEIGHT = 380;

        /// <summary>
        /// Takes no action, so PostDialogAction keeps its default null.
        /// </summary>
        public LeaveMeetingDialogOptionsEx()
        {
            View = new Uri("LeaveMeetingView", System.UriKind.Relative);
            Paremeters["NAV_PARAM"] = View;
        }

        protected override Rect StartDialogRect
        {
            get
            {
                // Over a 1280 by 800 parent at the origin the start is (460,210).
                return new Rect(0, 0, _DEFAULT_LEAVE_MEETING_DIALOG_WINDOW_WIDTH, _DEFAULT_LEAVE_MEETING_DIALOG_WINDOW_HEIGHT);
            }
        }
    }
}
