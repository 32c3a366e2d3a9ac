using System;
using System.Collections.Generic;

namespace RenlaVik.ConX.Infrastructure.Interfaces
{
    /// <summary>
    /// The IDialogService allows VMLS to Open a Dialog.
    /// </summary>
    public interface IDialogService : IDisposable
    {
        /// <summary>
        /// Allows VMLS to start a dialog for given dialog options.
        /// </summary>
        void ShowDialog(IDialogOptionsEx opt);

        void HideDialog();

        /// <summary>
        /// Actions queued to run after dialogs close. Being a Queue, they run in the order they
        /// were added.
        /// </summary>
        Queue<Action> PostDialogActivities { get; }

        bool IsDialogVisible { get; }
    }
}
