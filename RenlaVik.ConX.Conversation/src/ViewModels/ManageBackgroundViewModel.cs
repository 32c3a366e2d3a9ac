/*
 * Backs the background-management button. It tracks whether the button is enabled, driven by the
 * EnableBackgroundManagement request, and whether AvPhone supports Personify. Its command
 * publishes BackgroundManagementPanel_Turn with a null payload. The toolbar view model calls
 * Initialize after resolving it and CleanUp when tearing down.
 */
using System.ComponentModel.Composition;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Model;
using MediaEngineLib;
using Prism.Commands;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Requests;
using Prism.Events;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    [Export("ManageBackgroundViewModel", typeof(INavigationAware))]
    public class ManageBackgroundViewModel:ObservableObject, IEventSubscriber
    {
        #region Properties
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        private bool _isBackgroundManagementEnabled;
        public bool IsBackgroundManagementEnabled
        {
            get { return _isBackgroundManagementEnabled; }
            set { SetProperty(ref _isBackgroundManagementEnabled, value); }
        }

        private bool _isPersonifySupported;
        public bool IsPersonifySupported
        {
            get { return _isPersonifySupported; }
            set { SetProperty(ref _isPersonifySupported, value); }
        }

        #endregion
        #region Commands

        public DelegateCommand ManageBackgroundCommand { get; }

        #endregion

        public ManageBackgroundViewModel()
        {
            ManageBackgroundCommand = new DelegateCommand(OnCommand_ManageBackground);
        }

        ~ManageBackgroundViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// The Disposed guard stops a second teardown, and both explicit disposal and the finalizer
        /// unsubscribe.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }

            CleanUp();
            Disposed = true;
        }

        #region Implementation of IEventSubscriber

        public virtual void SubscribeSelf()
        {
            // Handled on the UI thread because the handler sets a bound property.
            EnableBackgroundManagement.SubscribeTo(OnRequest_EnableBackgroundManagement, ThreadOption.UIThread);
        }

        public virtual void UnsubscribeSelf()
        {
            EnableBackgroundManagement.UnsubscribeFrom(OnRequest_EnableBackgroundManagement);
        }

        #endregion
        /// <summary>
        /// The button starts disabled until an EnableBackgroundManagement request arrives.
        /// Personify support is read once here and is not refreshed afterwards.
        /// </summary>
        public void Initialize()
        {
            // CleanUp first so that calling Initialize twice does not subscribe twice.
            CleanUp();
            SubscribeSelf();
            IsBackgroundManagementEnabled = false;
            IsPersonifySupported = WellKnownServices.AvPhone.IsPersonifySupported;
        }

        /// <summary>
        /// Only unsubscribes; both flags keep their last values.
        /// </summary>
        public void CleanUp()
        {
            UnsubscribeSelf();
        }

        #region Command Handlers

        private void OnCommand_ManageBackground()
        {
            BackgroundManagementPanel_Turn.PublishRequest(null);
        }
        #endregion

        #region Event Requests

        private void OnRequest_EnableBackgroundManagement(bool enabled)
        {
            IsBackgroundManagementEnabled = enabled;
        }

        #endregion
    }
}
