/*
 * Backs a simple warning dialog: on navigation it copies a title, a message and a warning flag
 * from the navigation parameters into bindable properties, then runs an activate chain that ends
 * in SubscribeSelf. Leaving the view or disposing runs Cleanup, which ends in UnsubscribeSelf. The
 * close command only publishes a Dialog_Close request and leaves the actual closing to whatever
 * handles it.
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
    /// <summary>
    /// Exported to MEF under the contract name "SimpleWarningDialogViewModel", with
    /// INavigationAware as the exported type.
    /// </summary>
    [Export("SimpleWarningDialogViewModel", typeof(INavigationAware))]
    public class SimpleWarningDialogViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        private string _warningMessage = string.Empty;
        public string WarningMessage
        {
            get => _warningMessage;
            set => SetProperty(ref _warningMessage, value);
        }

        private string _warningTitle = string.Empty;
        public string WarningTitle
        {
            get => _warningTitle;
            set => SetProperty(ref _warningTitle, value);
        }

        private bool _isWarning = true;
        public bool IsWarning
        {
            get => _isWarning;
            set => SetProperty(ref _isWarning, value);
        }

        public DelegateCommand CloseCommand { get; }

        public SimpleWarningDialogViewModel()
        {
            CloseCommand = new DelegateCommand(OnCommand_Close);
        }

        ~SimpleWarningDialogViewModel()
        {
            Dispose(false);
        }

        public override void OnNavigatedTo(NavigationContext nc)
        {
            // Each parameter is read in its own try block, so a failed conversion is only logged
            // and that property keeps its previous value. For example, a WARNING value of "yes"
            // makes Convert.ToBoolean throw a FormatException, while the title and message are
            // still applied.
            ConditionalInvoke((c) =>
            {
                try
                {
                    WarningTitle = Convert.ToString(c.Parameters["WARNING_TITLE"]);
                }
                catch (Exception exc)
                {
                    WellKnownServices.Logger.Exception(exc);
                }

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
                    IsWarning = Convert.ToBoolean(c.Parameters["WARNING"]);
                }
                catch (Exception exc)
                {
                    WellKnownServices.Logger.Exception(exc);
                }

                // Activation runs inside the same callback, only after all three properties have
                // been set.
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

        /// <summary>
        /// The Disposed flag makes Cleanup run at most once through Dispose, including the
        /// finalizer's Dispose(false) call. OnDisappearing calls Cleanup separately, so
        /// unsubscribing can still happen twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
    }
}
