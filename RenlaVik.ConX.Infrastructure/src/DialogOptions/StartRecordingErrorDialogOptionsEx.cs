/*
 * Reuses the info options' message, feedback flag and 360 by 380 size, but swaps in
 * StartRecordingErrorDialogView and marks the dialog as a warning.
 */
using RenlaVik.ConX.Infrastructure.Interfaces;
using System;

namespace RenlaVik.ConX.Infrastructure.DialogOptions
{
    public class StartRecordingErrorDialogOptionsEx : InfoDialogOptionsEx
    {
        public StartRecordingErrorDialogOptionsEx(string Text, Action action = null, bool isFeedbackEnabled = true) : base(Text, action, isFeedbackEnabled)
        {
            this.View = new Uri("StartRecordingErrorDialogView", System.UriKind.Relative);

            this.Paremeters["WARNING"] = true;
        }
    }
}
