using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;

namespace RenlaVik.ConX.Settings.Utils
{
    /// <summary>
    /// Shows a message in the warning dialog. The settings view models call this instead of
    /// building the dialog options inside their own methods, so that those methods also compile
    /// where the options' WPF types cannot be loaded (the tests, under Mono); only showing the
    /// dialog needs them.
    /// </summary>
    internal static class WarningDialog
    {
        public static void Show(string message)
        {
            RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest(new WarningDialogOptionsEx(message, null, true));
        }
    }
}
