/*
 * Describes the about dialog: the relative view name to show, an optional post-dialog action, and
 * a 480 by 270 starting size that the base class centers over the parent.
 */
using RenlaVik.ConX.Infrastructure.Interfaces;
using System;
using System.Windows;

namespace RenlaVik.ConX.Infrastructure.DialogOptions
{
    public class AboutDialogOptionsEx : DialogOptionsEx
    {
        private static readonly double _DEFAULT_ABOUT_DIALOG_WINDOW_WIDTH = 480;
        private static readonly double _DEFAULT_ABOUT_DIALOG_WINDOW_HEIGHT = 270;

        /// <summary>
        /// action may be null; it is stored as is.
        /// </summary>
        public AboutDialogOptionsEx(Action action = null)
        {
            this.PostDialogAction = action;
            this.View = new Uri("AboutView", UriKind.Relative);
        }

        protected override Rect StartDialogRect
        {
            get
            {
                return new Rect(0.0, 0.0, _DEFAULT_ABOUT_DIALOG_WINDOW_WIDTH, _DEFAULT_ABOUT_DIALOG_WINDOW_HEIGHT);
            }
        }
    }
}
