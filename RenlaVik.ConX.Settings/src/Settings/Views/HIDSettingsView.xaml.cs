using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Settings.ViewModels;

namespace RenlaVik.ConX.Settings.Views
{
    /// <summary>
    /// The headset (HID) volumes shown over a conversation (004's HidSettingsConversationRegion),
    /// on an instance of the device settings view model of its own.
    /// </summary>
    [Export("HIDSettingsView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class HIDSettingsView : UserControl
    {
        [ImportingConstructor]
        public HIDSettingsView([Import("DeviceSettingsViewModel")] INavigationAware vm)
        {
            InitializeComponent();
            DataContext = vm;
            Unloaded += (s, e) => ((IPageNavigationAware)DataContext).OnDisappearing();
        }

        private DeviceSettingsViewModel ViewModel { get { return DataContext as DeviceSettingsViewModel; } }

        private void InputVolume_Changed(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (ViewModel.IsAudioInputVolumeChangedCommandEnabled)
                ViewModel.SetAudioInputVolumeCommand.Execute((int)e.NewValue);
        }

        private void OutputVolume_Changed(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (ViewModel.IsAudioOutputVolumeChangedCommandEnabled && !ViewModel.DragAudioOutputVolumeStarted)
                SetOutputVolume(e.NewValue);
        }

        private void OutputVolume_DragStarted(object sender, DragStartedEventArgs e)
        {
            ViewModel.DragAudioOutputVolumeStarted = true;
        }

        private void OutputVolume_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            ViewModel.DragAudioOutputVolumeStarted = false;
            SetOutputVolume(((Slider)sender).Value);
        }

        /// <summary>
        /// A volume set on this slider plays the test sound when no call is on (the view model's
        /// completion handler does that).
        /// </summary>
        private void SetOutputVolume(double value)
        {
            ViewModel.IsSoundVolumeChangedFromHID = true;
            ViewModel.SetAudioOutputVolumeCommand.Execute((int)value);
        }
    }
}
