/*
 * Describes the update-available dialog, 380 by 160, with no post-dialog action and its own view
 * Uri under "NAV_PARAM".
 */
using RenlaVik.ConX.Infrastructure.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;

namespace RenlaVik.ConX.Infrastructure.DialogOptions
{
    public class UpdateAvailableDialogOptionsEx : DialogOptionsEx
    {
        private static readonly double _DEFAULT_UPDATE_AVAILABLE_DIALOG_WINDOW_WIDTH = 380;
        private static readonly double _DEFAULT_UPDATE_AVAILABLE_DIALOG_WINDOW_HEIGHT = 160;

        public UpdateAvailableDialogOptionsEx()
        {
            View = new Uri("UpdateAvailableView", System.UriKind.Relative);
            // Turns off the "CloseDialogOnEsc" default set in the base constructor; apart from the
            // view name this is the only difference from the up-to-date options.
            this.Paremeters["CloseDialogOnEsc"] = false;
            Paremeters["NAV_PARAM"] = View;
        }

        protected override Rect StartDialogRect
        {
            get
            {
                return new Rect(0, 0, _DEFAULT_UPDATE_AVAILABLE_DIALOG_WINDOW_WIDTH, _DEFAULT_UPDATE_AVAILABLE_DIALOG_WINDOW_HEIGHT);
            }
        }
    }
}
