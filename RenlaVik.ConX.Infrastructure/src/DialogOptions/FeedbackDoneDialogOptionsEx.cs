/*
 * Describes the FeedbackDoneDialogView dialog at 360 by 380 with an optional post-dialog action;
 * unlike the feedback dialog it adds no "NAV_PARAM" entry, so only the base "CloseDialogOnEsc"
 * true is present.
 */
using RenlaVik.ConX.Infrastructure.Interfaces;
using System;
using System.Windows;


namespace RenlaVik.ConX.Infrastructure.DialogOptions
{
    public class FeedbackDoneDialogOptionsEx : DialogOptionsEx
    {
        private static readonly double _DEFAULT_FEEDBACKDONE_DIALOG_WINDOW_WIDTH = 360;
        private static readonly double _DEFAULT_FEEDBACKDONE_DIALOG_WINDOW_HEIGHT = 380;

        public FeedbackDoneDialogOptionsEx(Action action = null)
        {
            PostDialogAction = action;
            View = new Uri("FeedbackDoneDialogView", System.UriKind.Relative);
        }

        protected override Rect StartDialogRect
        {
            get
            {
                // Centered over a 1280 by 800 parent at the origin, it starts at (460,210).
                return new Rect(0, 0, _DEFAULT_FEEDBACKDONE_DIALOG_WINDOW_WIDTH, _DEFAULT_FEEDBACKDONE_DIALOG_WINDOW_HEIGHT);
            }
        }
    }
}
