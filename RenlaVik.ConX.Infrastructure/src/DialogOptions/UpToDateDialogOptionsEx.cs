/*
 * Describes the up-to-date notice dialog, 380 by 160, with no post-dialog action and its own view
 * Uri under "NAV_PARAM"; Esc closing stays at the base default.
 */
using RenlaVik.ConX.Infrastructure.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;

namespace RenlaVik.ConX.Infrastructure.DialogOptions
{
    public class UpToDateDialogOptionsEx : DialogOptionsEx
    {
        private static readonly double _DEFAULT_UP_TO_DATE_DIALOG_WINDOW_WIDTH = 380;
        private static readonly double _DEFAULT_UP_TO_DATE_DIALOG_WINDOW_HEIGHT = 160;

        public UpToDateDialogOptionsEx()
        {
            View = new Uri("UpToDateView", System.UriKind.Relative);

            Paremeters["NAV_PARAM"] = View;
        }

        protected override Rect StartDialogRect
        {
            get
            {
                // Over a 1280 by 800 parent at the origin the start is (450,320).
                return new Rect(0, 0, _DEFAULT_UP_TO_DATE_DIALOG_WINDOW_WIDTH, _DEFAULT_UP_TO_DATE_DIALOG_WINDOW_HEIGHT);
            }
        }
    }
}
