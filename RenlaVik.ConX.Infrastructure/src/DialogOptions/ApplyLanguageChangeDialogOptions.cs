/*
 * Describes the language-change confirmation dialog, sized 360 by 220, which receives its restart
 * action through the parameter dictionary rather than as the post-dialog action.
 */
using RenlaVik.ConX.Infrastructure.Interfaces;
using System;
using System.Windows;

namespace RenlaVik.ConX.Infrastructure.DialogOptions
{
    public class ApplyLanguageChangeDialogOptions : DialogOptionsEx
    {
        private static readonly double _DEFAULT_DIALOG_WINDOW_WIDTH = 360;
        private static readonly double _DEFAULT_DIALOG_WINDOW_HEIGHT = 220;

        public ApplyLanguageChangeDialogOptions(Action action = null)
        {
            View = new Uri("ApplyLanguageChangeDialogView", System.UriKind.Relative);

            // PostDialogAction is cleared so the passed action is reachable only under the
            // "RESTART_ACTION" key; a null action is stored there too.
            PostDialogAction = null;

            Paremeters["RESTART_ACTION"] = action;
        }

        protected override Rect StartDialogRect
        {
            get
            {
                return new Rect(0.0, 0.0, _DEFAULT_DIALOG_WINDOW_WIDTH, _DEFAULT_DIALOG_WINDOW_HEIGHT);
            }
        }
    }
}
