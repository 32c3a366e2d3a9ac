/*
 * Describes the feedback dialog, 360 by 420, with an optional post-dialog action.
 */
using RenlaVik.ConX.Infrastructure.Interfaces;
using System;
using System.Windows;

namespace RenlaVik.ConX.Infrastructure.DialogOptions
{
    public class FeedbackDialogOptionsEx : DialogOptionsEx
    {
        private static readonly double _DEFAULT_FEEDBACK_DIALOG_WINDOW_WIDTH = 360;
        private static readonly double _DEFAULT_FEEDBACK_DIALOG_WINDOW_HEIGHT = 420;

        public FeedbackDialogOptionsEx(Action action = null)
        {
            PostDialogAction = action;
            View = new Uri("FeedbackDialogView", System.UriKind.Relative);

            // The dialog's own view Uri is also passed under "NAV_PARAM", so View must be assigned
            // first, as the line above does; otherwise null would be stored.
            Paremeters["NAV_PARAM"] = View;
        }

        protected override Rect StartDialogRect
        {
            get
            {
                return new Rect(0, 0, _DEFAULT_FEEDBACK_DIALOG_WINDOW_WIDTH, _DEFAULT_FEEDBACK_DIALOG_WINDOW_HEIGHT);
            }
        }
    }
}
