/*
 * Describes the incoming-call dialog, 310 by 300, passing its own view Uri under "NAV_PARAM" and
 * keeping the base Esc-closing default.
 */
using RenlaVik.ConX.Infrastructure.Interfaces;
using System;
using System.Windows;

namespace RenlaVik.ConX.Infrastructure.DialogOptions
{
    public class IncomingCallDialogOptions : DialogOptionsEx
    {
        private const double DEFAULT_DIALOG_WIDTH = 310;
        private const double DEFAULT_DIALOG_HEIGHT = 300;

        public IncomingCallDialogOptions(Action action = null)
        {
            PostDialogAction = action;
            View = new Uri("IncomingCallDialogView", System.UriKind.Relative);

            Paremeters["NAV_PARAM"] = View;
        }

        protected override Rect StartDialogRect
        {
            get
            {
                // Centered over a 1280 by 800 parent at the origin, it starts at (485,250).
                return new Rect(0, 0, DEFAULT_DIALOG_WIDTH, DEFAULT_DIALOG_HEIGHT);
            }
        }
    }
}
