/*
 * Backs the About dialog: it shows the product name and version, closes the dialog, and runs a
 * check for updates. Navigation reaches Activate through ConditionalInvoke, which subscribes the
 * two update-check activity handlers on the UI thread and enables the check button. OnDisappearing
 * and Dispose unsubscribe those handlers. Pressing the check button publishes a request that
 * carries UpdateAvailable as its callback. The request handler then disables the button, and the
 * completion handler enables it again only when the check reports no update.
 */
using System;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Interfaces;
using Microsoft.Practices.ServiceLocation;
using RenlaVik.ConX.Assets.Properties;

namespace RenlaVik.ConX.ViewModels
{
    /// <summary>
    /// Exported under this contract name as INavigationAware; UpdateAvailable finds a sibling view
    /// model the same way, by its contract name.
    /// </summary>
    [Export("AboutViewModel", typeof(INavigationAware))]
    public class AboutViewModel : ObservableObject, IEventSubscriber
    {
        bool _isCheckForUpdateEnabled;

        #region Constructor / Destructor

        public AboutViewModel()
        {
            this.CloseCommand = new DelegateCommand(OnCommand_Close);
            this.CheckForUpdateCommand = new DelegateCommand(OnCommand_CheckForUpdate);
        }

        ~AboutViewModel()
        {
            this.Dispose(false);
        }

        #endregion

        #region Overrides
        public override void OnNavigatedTo(NavigationContext nc)
        {
            this.ConditionalInvoke(this.Activate, nc);
        }

        public override void OnDisappearing()
        {
            this.Cleanup();
        }
        #endregion

        #region IEventSubscriber Members

        public void SubscribeSelf()
        {
            ActivityRequestBase<CheckForUpdateRequest, object>.SubscribeTo(this.OnActivity_CheckForUpdateRequest, ThreadOption.UIThread);
            ActivityRequestBase<CheckForUpdateComplite, ICompliteParams>.SubscribeTo(this.OnActivity_CheckForUpdateComplite, ThreadOption.UIThread);
        }

        public void UnsubscribeSelf()
        {
            ActivityRequestBase<CheckForUpdateRequest, object>.UnsubscribeFrom(this.OnActivity_CheckForUpdateRequest);
            ActivityRequestBase<CheckForUpdateComplite, ICompliteParams>.UnsubscribeFrom(this.OnActivity_CheckForUpdateComplite);
        }
        #endregion

        #region Bindable Members

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        public string ProductName => Resources.Application_Title;

        [Import("Shell.ProductVersion")]
        public string ProductVersion { get; set; }

        public bool IsCheckForUpdateEnabled
        {
            get { return this._isCheckForUpdateEnabled; }
            set { this.SetProperty(ref this._isCheckForUpdateEnabled, value); }
        }

        public DelegateCommand CloseCommand { get; }
        public DelegateCommand CheckForUpdateCommand { get; }
        #endregion

        #region Event Handlers / Invokers

        protected override void Dispose(bool disposing)
        {
            if(!this.Disposed)
            {
                this.Cleanup();
                this.Disposed = true;
            }
        }

        void Activate()
        {
            this.WellKnownServices.Logger.Debug("AboutViewModel.Activate()");

            this.Initialize();
        }

        void Initialize()
        {
            this.SubscribeSelf();

            // The button is enabled only after subscribing, so a check started from it reaches the
            // handler that disables the button again.
            this.IsCheckForUpdateEnabled = true;
        }

        void Cleanup()
        {
            this.UnsubscribeSelf();
        }

        void OnCommand_Close()
        {
            Dialog_Close.PublishRequest(null);
        }

        private void OnActivity_CheckForUpdateRequest(object obj)
        {
            // Runs for every CheckForUpdateRequest published while this view model is subscribed,
            // including ones published elsewhere, so the button stays off until a completion turns
            // it back on.
            this.IsCheckForUpdateEnabled = false;
        }

        private void OnActivity_CheckForUpdateComplite(ICompliteParams e)
        {
            // A failed check returns early and leaves the button disabled. Only a bool false in
            // Data, meaning no newer version, shows the up-to-date dialog and re-enables the
            // button; true or a non-bool value changes nothing here.
            if (e.Exception != null) return;
            if (e.Data is bool)
            {
                bool data = (bool) e.Data;
                if (!data)
                {
                    ShowDialog.PublishRequest(new UpToDateDialogOptionsEx());
                    this.IsCheckForUpdateEnabled = true;
                }
            }
        }

        void OnCommand_CheckForUpdate()
        {
            // The callback goes to whoever handles the request; its four arguments map in order to
            // the version, install URL, mandatory flag and IsAppCenter flag that UpdateAvailable
            // copies.
            CheckForUpdateRequest.PublishRequest(new Action<object, object, bool, bool>(UpdateAvailable));
        }

        private void UpdateAvailable(object ver, object installUrl, bool mandatoryUpdate, bool isAppCenter)
        {
            ShowDialog.PublishRequest(new UpdateAvailableDialogOptionsEx());

            // If the container has no export under this name, or the export is not an
            // UpdateAvailableViewModel, the dialog is still shown but its fields stay unset.
            // installUrl must be non-null because ToString is called on it.
            if (!(ServiceLocator.Current.GetInstance<INavigationAware>("UpdateAvailableViewModel") is UpdateAvailableViewModel viewModel)) return;

            viewModel.NewVersion = ver;
            viewModel.InstallUrl = installUrl.ToString();
            viewModel.MandatoryUpdate = mandatoryUpdate;
            viewModel.IsAppCenter = isAppCenter;
        }
        #endregion
    }
}
