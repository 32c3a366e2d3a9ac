/*
 * Describes the EulaView dialog with a 480 by 392 starting size and an optional post-dialog
 * action, relying on the base for centering and default parameters.
 */
using RenlaVik.ConX.Infrastructure.Interfaces;
using System;
using System.Windows;

namespace RenlaVik.ConX.Infrastructure.DialogOptions
{
    public class EULADialogOptionsEx : DialogOptionsEx
    {
        private static readonly double _DEFAULT_EULA_DIALOG_WINDOW_WIDTH = 480;
        private static readonly double _DEFAULT_EULA_DIALOG_WINDOW_HEIGHT = 392;

        /// <summary>
        /// No NAV_PARAM entry is added, so the parameters hold only the base "CloseDialogOnEsc"
        /// true.
        /// </summary>
        public EULADialogOptionsEx(Action action = null)
        {
            this.PostDialogAction = action;
            this.View = new Uri("EulaView", UriKind.Relative);
        }

        protected override Rect StartDialogRect
        {
            get
            {
                return new Rect(0.0, 0.0, _DEFAULT_EULA_DIALOG_WINDOW_WIDTH, _DEFAULT_EULA_DIALOG_WINDOW_HEIGHT);
            }
        }
    }
}
