/*
 * Describes an informational dialog shown with the WarningDialogView: the message text and a
 * feedback flag go into the parameter dictionary, and it serves as the base for the warning and
 * recording-error options.
 */
using RenlaVik.ConX.Infrastructure.Interfaces;
using System;
using System.Windows;

namespace RenlaVik.ConX.Infrastructure.DialogOptions
{
    public class InfoDialogOptionsEx : DialogOptionsEx
    {
        private static readonly double _DEFAULT_WARNING_DIALOG_WINDOW_WIDTH = 360;
        private static readonly double _DEFAULT_WARNING_DIALOG_WINDOW_HEIGHT = 380;

        public InfoDialogOptionsEx(string Text, Action action = null, bool isFeedbackEnabled = true)
        {
            this.View = new Uri("WarningDialogView", System.UriKind.Relative);

            this.PostDialogAction = action;
            // A null Text is stored as null; no "WARNING" key is set here, subclasses add it.
            this.Paremeters["WARNING_MESSAGE"] = Text;
            this.Paremeters["IS_FEEDBACK_ENABLED"] = isFeedbackEnabled;
        }

        protected override Rect StartDialogRect
        {
            get
            {
                return new Rect(0, 0, _DEFAULT_WARNING_DIALOG_WINDOW_WIDTH, _DEFAULT_WARNING_DIALOG_WINDOW_HEIGHT);
            }
        }
    }
}
