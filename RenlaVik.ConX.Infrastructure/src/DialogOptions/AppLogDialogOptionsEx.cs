/*
 * Describes the application log dialog: its relative view name, an optional post-dialog action and
 * a 640 by 480 starting rectangle.
 */
using RenlaVik.ConX.Infrastructure.Interfaces;
using System;
using System.Windows;

namespace RenlaVik.ConX.Infrastructure.DialogOptions
{
    public class AppLogDialogOptionsEx : DialogOptionsEx
    {
        private static readonly double _DEFAULT_APPLOG_DIALOG_WINDOW_WIDTH = 640;
        private static readonly double _DEFAULT_APPLOG_DIALOG_WINDOW_HEIGHT = 480;

        public AppLogDialogOptionsEx(Action action = null)
        {
            this.PostDialogAction = action;
            this.View = new Uri("AppLogView", UriKind.Relative);
        }

        protected override Rect StartDialogRect
        {
            get
            {
                // With a parent at (0,0) sized 1280 by 800, the base centering gives a start of
                // (320,160).
                return new Rect(0.0, 0.0, _DEFAULT_APPLOG_DIALOG_WINDOW_WIDTH, _DEFAULT_APPLOG_DIALOG_WINDOW_HEIGHT);
            }
        }
    }
}
