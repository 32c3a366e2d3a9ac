/*
 * Describes the PIN entry dialog, 320 by 254, with an optional post-dialog action and its own view
 * Uri under "NAV_PARAM".
 */
using RenlaVik.ConX.Infrastructure.Interfaces;
using System;
using System.Windows;

namespace RenlaVik.ConX.Infrastructure.DialogOptions
{
    public class PinDialogOptions : DialogOptionsEx
    {
        private const double DEFAULT_DIALOG_WIDTH = 320;
        private const double DEFAULT_DIALOG_HEIGHT = 254;

        public PinDialogOptions(Action action = null)
        {
            PostDialogAction = action;
            View = new Uri("PinDialogView", System.UriKind.Relative);

            Paremeters["NAV_PARAM"] = View;
            // Replaces the true already stored by the base constructor with false for this dialog.
            Paremeters["CloseDialogOnEsc"] = false;
        }

        protected override Rect StartDialogRect
        {
            get
            {
                return new Rect(0, 0, DEFAULT_DIALOG_WIDTH, DEFAULT_DIALOG_HEIGHT);
            }
        }
    }

}
