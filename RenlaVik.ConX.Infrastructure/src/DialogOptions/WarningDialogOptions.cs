/*
 * Defines two warning dialog descriptions: a small 300 by 230 one whose parameters carry the text,
 * a title and a warning-or-notice flag, and one that reuses the info options and only adds the
 * warning flag.
 */
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure.Interfaces;
using System;
using System.Windows;

namespace RenlaVik.ConX.Infrastructure.DialogOptions
{
    public class SimpleWarningDialogOptionsEx : DialogOptionsEx
    {
        private static readonly double _DEFAULT_WARNING_DIALOG_WINDOW_WIDTH = 300;
        private static readonly double _DEFAULT_WARNING_DIALOG_WINDOW_HEIGHT = 230;

        public SimpleWarningDialogOptionsEx(string text, string customTitle = null, bool isNotice = false, Action action = null)
        {
            // isNotice inverts into "WARNING": the default false stores true, and passing true
            // stores false.
            this.Paremeters["WARNING"] = !isNotice;
            this.Paremeters["WARNING_MESSAGE"] = text;
            // Only a null customTitle falls back to the localized resource caption; an empty
            // string is kept as given.
            this.Paremeters["WARNING_TITLE"] = customTitle ?? Resources.Warning_Caption_Text;

            this.PostDialogAction = action;
            this.View = new Uri("SimpleWarningDialogView", System.UriKind.Relative);
        }

        protected override Rect StartDialogRect
        {
            get
            {
                return new Rect(0, 0, _DEFAULT_WARNING_DIALOG_WINDOW_WIDTH, _DEFAULT_WARNING_DIALOG_WINDOW_HEIGHT);
            }
        }
    }

    public class WarningDialogOptionsEx : InfoDialogOptionsEx
    {
        public WarningDialogOptionsEx(string Text, Action action = null, bool isFeedbackEnabled = true) : base(Text, action, isFeedbackEnabled)
        {
            this.Paremeters["WARNING"] = true;
        }
    }
}
