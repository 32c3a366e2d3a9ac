/*
 * Backs the dialog shown when a recording fails to start. Navigation parameters fill in the
 * message, the warning flag and whether feedback is enabled, and each conversion is isolated so a
 * bad value is logged instead of stopping the rest. Afterwards Activate runs the subscribe chain,
 * and leaving or disposing runs the matching unsubscribe. Both commands only publish requests: one
 * closes the dialog, and the other first publishes a SettingsPanel_Turn request and then closes.
 */
using System;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace RenlaVik.ConX.ViewModels
{
    [Export("StartRecordingErrorDialogViewModel", typeof(INavigationAware))]
    public class StartRecordingErrorDialogViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        private string _warningMessage = string.Empty;
        public string WarningMessage
        {
            get => _warningMessage;
            set => SetProperty(ref _warningMessage, value);
        }

        /// <summary>
        /// On first navigation, a failed WARNING or IS_FEEDBACK_ENABLED conversion leaves these
        /// flags at their initial true.
        /// </summary>
        private bool _isWarning = true;
        public bool IsWarning
        {
            get => _isWarning;
            set => SetProperty(ref _isWarning, value);
        }

        private bool _isFeedbackEnabled = true;
        public bool IsFeedbackEnabled
        {
            get => _isFeedbackEnabled;
            set => SetProperty(ref _isFeedbackEnabled, value);
        }

        public DelegateCommand CloseCommand { get; }
        public DelegateCommand ChoosePathCommand { get; }

        public StartRecordingErrorDialogViewModel()
        {
            CloseCommand = new DelegateCommand(OnCommand_Close);
            ChoosePathCommand = new DelegateCommand(OnCommand_ChoospePath);
        }

        ~StartRecordingErrorDialogViewModel()
        {
            Dispose(false);
        }

        public override void OnNavigatedTo(NavigationContext nc)
        {
            ConditionalInvoke((c) =>
            {
                try
                {
                    WarningMessage = Convert.ToString(c.Parameters["WARNING_MESSAGE"]);
                }
                catch (Exception exc)
                {
                    WellKnownServices.Logger.Exception(exc);
                }

                try
                {
                    // Convert.ToBoolean accepts a bool or the strings "True" and "False"
                    // regardless of letter case. A string such as "1" throws and is only logged.
                    IsWarning = Convert.ToBoolean(c.Parameters["WARNING"]);
                }
                catch (Exception exc)
                {
                    WellKnownServices.Logger.Exception(exc);
                }

                try
                {
                    IsFeedbackEnabled = Convert.ToBoolean(c.Parameters["IS_FEEDBACK_ENABLED"]);
                }
                catch (Exception exc)
                {
                    WellKnownServices.Logger.Exception(exc);
                }

                Activate();
            }, nc, nc, "DummyView");
        }

        public override void OnDisappearing()
        {
            Cleanup();
        }

        public void SubscribeSelf()
        {
        }

        public void UnsubscribeSelf()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Guarded by Disposed, so Cleanup runs once through Dispose whether it is called
            // directly or by the finalizer.
            if (!Disposed)
            {
                Cleanup();
                Disposed = true;
            }
        }

        private void Activate()
        {
            Initialize();
        }

        private void Initialize()
        {
            SubscribeSelf();
        }

        private void Cleanup()
        {
            UnsubscribeSelf();
        }

        private void OnCommand_Close()
        {
            RequestBase<Dialog_Close, object>.PublishRequest(null);
        }

        private void OnCommand_ChoospePath()
        {
            // The settings panel request is published before Dialog_Close, so it is issued while
            // this dialog is still open.
            RequestBase<SettingsPanel_Turn, object>.PublishRequest(0);
            RequestBase<Dialog_Close, object>.PublishRequest(null);
        }
    }
}
