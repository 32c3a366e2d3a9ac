/*
 * Describes the data-sharing warning dialog, sized 360 by 380, passing an optional post-dialog
 * action and an optional ITarget to the view.
 */
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Model.DataSharing;
using System;
using System.Windows;

namespace RenlaVik.ConX.Infrastructure.DialogOptions
{
    public class DataSharingWarningDialogOptionsEx : DialogOptionsEx
    {
        private static readonly double _DEFAULT_WARNING_DIALOG_WINDOW_WIDTH = 360;
        private static readonly double _DEFAULT_WARNING_DIALOG_WINDOW_HEIGHT = 380;

        public DataSharingWarningDialogOptionsEx(Action action = null, ITarget t = null)
        {
            PostDialogAction = action;
            View = new Uri("DataSharingWarningDialogView", UriKind.Relative);

            // The target goes under "NAV_PARAM", where several other options put their own View
            // Uri; when t is omitted the key still exists with a null value.
            Paremeters["NAV_PARAM"] = t;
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
