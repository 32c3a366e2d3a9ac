/*
 * Backs a popup about a detected device: navigating to it builds HIDName from the "HIDName"
 * navigation parameter plus a localized suffix. Both commands publish a NewHIDPopup_Turn request
 * carrying (false, empty string); OpenSettingsCommand first publishes a SettingsPanel_Turn request
 * with "Devices". Activation goes through the base class's ConditionalInvoke and then Initialize,
 * which runs Cleanup before SubscribeSelf. The subscribe and unsubscribe hooks have empty bodies.
 */
using System;
using System.ComponentModel.Composition;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model.Config;
using Prism.Commands;
using Prism.Regions;

namespace RenlaVik.ConX.Settings.ViewModels
{
    /// <summary>
    /// MEF exports this under the contract name "NewHIDPopupViewModel" as INavigationAware, and
    /// NonShared gives every import its own instance.
    /// </summary>
    [Export("NewHIDPopupViewModel", typeof(INavigationAware))]
    [PartCreationPolicy(CreationPolicy.NonShared)]

    public class NewHIDPopupViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }
        [Import("GlobalConfigService")]
        public IGlobalConfigService Config { get; set; }

        public DelegateCommand OpenSettingsCommand { get; }
        public DelegateCommand OkCommand { get; }

        /// <summary>
        /// Starts as an empty string rather than null, so bindings read text before the first
        /// navigation.
        /// </summary>
        private string _HIDName = string.Empty;

        public NewHIDPopupViewModel()
        {
            OpenSettingsCommand = new DelegateCommand(OnCommand_OpenSettingsCommand);
            OkCommand = new DelegateCommand(OnCommand_OkCommand);
        }

        /// <summary>
        /// Dispose ignores its flag, so a finalizer run still goes through Cleanup.
        /// </summary>
        ~NewHIDPopupViewModel()
        {
            Dispose(false);
        }

        public override void OnNavigatedTo(NavigationContext nc)
        {
            // A missing parameter yields null, which interpolation renders as nothing, so the text
            // is a space followed by the suffix; a parameter of "Headset" gives "Headset " plus
            // the suffix.
            HIDName = $"{nc.Parameters["HIDName"]?.ToString()} {Resources.HID_IsDetected_Text}";
            base.ConditionalInvoke(Activate, nc);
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

        public string HIDName
        {
            get => _HIDName;
            set => SetProperty(ref _HIDName, value);
        }

        protected override void Dispose(bool disposing)
        {
            // Because of this guard, repeated Dispose calls run Cleanup only once.
            if (Disposed) return;

            // dispose managed state (managed objects)
            Cleanup();

            Disposed = true;
        }

        private void Activate()
        {
            WellKnownServices.Logger.Trace("DeviceSettingsViewModel.Activate()");

            Initialize();
        }

        private void Initialize()
        {
            // Unsubscribing first keeps a second activation from registering handlers twice.
            Cleanup();

            SubscribeSelf();
        }

        private void Cleanup()
        {
            UnsubscribeSelf();
        }

        private void OnCommand_OpenSettingsCommand()
        {
            SettingsPanel_Turn.PublishRequest("Devices");
            // Publishes the same request that OkCommand sends, after the settings request.
            NewHIDPopup_Turn.PublishRequest(new Tuple<bool, string>(false, string.Empty));

        }

        private void OnCommand_OkCommand()
        {
            NewHIDPopup_Turn.PublishRequest(new Tuple<bool, string>(false, string.Empty));
        }
    }
}
