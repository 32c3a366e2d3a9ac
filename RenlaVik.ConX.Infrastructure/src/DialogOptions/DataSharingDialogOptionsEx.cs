/*
 * Describes the SourceForSharingView dialog: a 900 by 600 starting size, an optional post-dialog
 * action and only the base default parameters.
 */
using RenlaVik.ConX.Infrastructure.Interfaces;
using System;
using System.Windows;

namespace RenlaVik.ConX.Infrastructure.DialogOptions
{
    public class DataSharingDialogOptionsEx : DialogOptionsEx
    {
        private static readonly double _DEFAULT_SOURCE_FOR_SHARING_DIALOG_WINDOW_WIDTH = 900;
        private static readonly double _DEFAULT_SOURCE_FOR_SHARING_DIALOG_WINDOW_HEIGHT = 600;

        public DataSharingDialogOptionsEx(Action action = null)
        {
            this.PostDialogAction = action;
            this.View = new Uri("SourceForSharingView", UriKind.Relative);
        }

        protected override Rect StartDialogRect
        {
            get
            {
                // A parent narrower than 900 gives a negative centering offset, e.g. width 800
                // puts the dialog 50 units left of the parent's left edge.
                return new Rect(0.0, 0.0, _DEFAULT_SOURCE_FOR_SHARING_DIALOG_WINDOW_WIDTH, _DEFAULT_SOURCE_FOR_SHARING_DIALOG_WINDOW_HEIGHT);
            }
        }
    }
}
