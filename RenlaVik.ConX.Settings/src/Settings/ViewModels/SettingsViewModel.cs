/*
 * Drives the settings panel's group list: setting SelectedGroupIndex picks an entry from
 * _settingGroups and navigates that entry's region to its view. Activation runs through the base
 * ConditionalInvoke with "DummyView". It subscribes to PhoneReady, reads "IsRegistrationEnabled"
 * and "IsBuyNowEnabled" from global config, and selects the main group if the phone is ready or
 * the support group otherwise. A "tab" parameter of "Devices" or "Registration" then overrides
 * that choice. OnDisappearing unsubscribes and sends three regions to "DummyView".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Config;
using Prism.Commands;
using Prism.Regions;

namespace RenlaVik.ConX.Settings.ViewModels
{
    /// <summary>
    /// Pairs a region name with the relative view URI that gets navigated into that region.
    /// </summary>
    internal struct SettingsGroup
    {
        public string Region { get; set; }
        public Uri TargetUri { get; set; }
    }

    [Export("SettingsViewModel", typeof(INavigationAware))]
    public class SettingsViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        private bool _isPhoneReady;
        public bool IsPhoneReady
        {
            get { return _isPhoneReady; }
            set { SetProperty(ref _isPhoneReady, value); }
        }

        private int _selectedGroupIndex = -1;
        /// <summary>
        /// -1 means no group is selected.
        /// </summary>
        public int SelectedGroupIndex
        {
            get { return _selectedGroupIndex; }
            set
            {
                // Navigation is requested even when SetProperty finds the value unchanged.
                // Negative values are stored but skip navigation, and an index above 3 has no list
                // entry, so the list indexer throws.
                SetProperty(ref _selectedGroupIndex, value);
                if (value >= 0)
                {
                    WellKnownServices.RegionManager.RequestNavigate(_settingGroups[_selectedGroupIndex].Region,
                        _settingGroups[_selectedGroupIndex].TargetUri);
                }
            }
        }

        private bool _isRegistrationAllowed;
        public bool IsRegistrationAllowed
        {
            get { return _isRegistrationAllowed; }
            set { SetProperty(ref _isRegistrationAllowed, value); }
        }

        private bool _isRegistrationEnabled = true;

        private bool _isBuyNowEnabled = true;

        /// <summary>
        /// The order is relied on by literal indexes elsewhere: 0 main, 1 devices, 2 support, 3
        /// registration.
        /// </summary>
        private IReadOnlyList<SettingsGroup> _settingGroups = new List<SettingsGroup>() {
            new SettingsGroup() { Region = "MainSettingsRegion", TargetUri = new Uri("MainSettingsView", UriKind.Relative) },
            new SettingsGroup() { Region = "DeviceSettingsRegion", TargetUri = new Uri("DeviceSettingsView", UriKind.Relative) },
            new SettingsGroup() { Region = "SupportSettingsRegion", TargetUri = new Uri("SupportSettingsView", UriKind.Relative) },
            new SettingsGroup() { Region = "RegistrationSettingsRegion", TargetUri = new Uri("RegistrationSettingsView", UriKind.Relative) }
        };

        public bool IsBuyNowEnabled
        {
            get { return _isBuyNowEnabled; }
            set { SetProperty(ref _isBuyNowEnabled, value); }
        }

        public SettingsViewModel()
        {
            SettingsCloseCommand = new DelegateCommand(() =>
                {
                    // Publishes a SettingsPanel_Turn request with a null argument.
                    SettingsPanel_Turn.PublishRequest(null);
                });
        }

        ~SettingsViewModel()
        {
            Dispose(false);
        }

        public override void OnNavigatedTo(NavigationContext nc)
        {
            // A missing "tab" leaves both flags false. Equals here is an ordinal, case-sensitive
            // comparison, so "devices" matches neither flag.
            bool openRegTab = null != nc.Parameters["tab"] && nc.Parameters["tab"].ToString().Equals("Registration");
            bool openDevicesTab = null != nc.Parameters["tab"] && nc.Parameters["tab"].ToString().Equals("Devices");
            // Activate runs first because Initialize sets a default index, and the tab choice must
            // overwrite it; "Devices" wins if both flags were somehow true.
            Action a = delegate
             {
                 Activate();
                 if (openDevicesTab)
                     SelectedGroupIndex = 1;
                 else if (openRegTab)
                     SelectedGroupIndex = 3;
             };

            base.ConditionalInvoke(a, nc, "DummyView");
        }

        public override void OnDisappearing()
        {
            Cleanup();
            // The main settings region is not reset here.
            WellKnownServices.RegionManager.RequestNavigate("SupportSettingsRegion", new Uri("DummyView", UriKind.Relative));
            WellKnownServices.RegionManager.RequestNavigate("DeviceSettingsRegion", new Uri("DummyView", UriKind.Relative));
            WellKnownServices.RegionManager.RequestNavigate("RegistrationSettingsRegion", new Uri("DummyView", UriKind.Relative));

        }

        public void SubscribeSelf()
        {
            PhoneReady.SubscribeTo(OnEvent_PhoneReady);
        }

        public void UnsubscribeSelf()
        {
            PhoneReady.UnsubscribeFrom(OnEvent_PhoneReady);
        }

        public DelegateCommand SettingsCloseCommand { get; }

        protected override void Dispose(bool disposing)
        {
            if (Disposed) return;

            // dispose managed state (managed objects)
            Cleanup();

            Disposed = true;
        }

        private void Activate()
        {
            WellKnownServices.Logger.Debug("SettingsViewModel.Activate()");

            Initialize();
        }

        private void Initialize()
        {

            Cleanup();

            SubscribeSelf();

            // Convert.ToBoolean gives false for a null value, parses "true" or "false" in any
            // case, and throws FormatException for other strings.
            _isRegistrationEnabled = Convert.ToBoolean(WellKnownServices.GlobalConfig.Get("IsRegistrationEnabled"));

            IsBuyNowEnabled = Convert.ToBoolean(WellKnownServices.GlobalConfig.Get("IsBuyNowEnabled"));

            IsPhoneReady = WellKnownServices.AvPhone.IsReady();
            IsRegistrationAllowed = IsPhoneReady && _isRegistrationEnabled;

            // The support view is loaded whichever group ends up selected.
            WellKnownServices.RegionManager.RequestNavigate("SupportSettingsRegion", new Uri("SupportSettingsView", UriKind.Relative));
            // A phone that is not ready lands on index 2, the support group.
            SelectedGroupIndex = IsPhoneReady ? 0 : 2;
        }
        private void Cleanup()
        {
            UnsubscribeSelf();
            // This writes the backing field directly, so it raises no change notification and
            // requests no navigation.
            _selectedGroupIndex = -1;
        }

        #region Event Handlers

        /// <summary>
        /// A PhoneReady event after activation recomputes the flags but leaves the selected group
        /// alone.
        /// </summary>
        void OnEvent_PhoneReady(object o)
        {
            IsPhoneReady = true;
            IsRegistrationAllowed = IsPhoneReady && _isRegistrationEnabled;
        }
        #endregion
    }
}
