using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Settings.ViewModels;

namespace RenlaVik.ConX.Settings.Views
{
    /// <summary>
    /// Cameras, microphones and speakers. The view model is NonShared: HIDSettingsView gets its
    /// own instance.
    /// </summary>
    [Export("DeviceSettingsView")]
    public partial class DeviceSettingsView : UserControl
    {
        [ImportingConstructor]
        public DeviceSettingsView([Import("DeviceSettingsViewModel")] INavigationAware vm)
        {
            InitializeComponent();
            DataContext = vm;
            Unloaded += (s, e) => ((IPageNavigationAware)DataContext).OnDisappearing();
        }

        private DeviceSettingsViewModel ViewModel { get { return DataContext as DeviceSettingsViewModel; } }

        /// <summary>
        /// The microphone level is metered while the page is on screen.
        /// </summary>
        private void View_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ViewModel.IsAudioMetteringEnabled = IsVisible;
        }

        /// <summary>
        /// Hands the device that the user picked to the command in the combo box's Tag; a
        /// selection that the view model's binding makes is not sent back.
        /// </summary>
        private void Selection_Changed(object sender, SelectionChangedEventArgs e)
        {
            var combo = (ComboBox)sender;
            var command = combo.Tag as ICommand;
            if (command != null && e.AddedItems.Count > 0 && (combo.IsDropDownOpen || combo.IsKeyboardFocusWithin))
                command.Execute(e.AddedItems[0]);
        }

        private void InputVolume_Changed(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (ViewModel.IsAudioInputVolumeChangedCommandEnabled)
                ViewModel.SetAudioInputVolumeCommand.Execute((int)e.NewValue);
        }

        private void OutputVolume_Changed(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // While the thumb is dragged only its final position is sent.
            if (ViewModel.IsAudioOutputVolumeChangedCommandEnabled && !ViewModel.DragAudioOutputVolumeStarted)
                ViewModel.SetAudioOutputVolumeCommand.Execute((int)e.NewValue);
        }

        private void OutputVolume_DragStarted(object sender, DragStartedEventArgs e)
        {
            ViewModel.DragAudioOutputVolumeStarted = true;
        }

        private void OutputVolume_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            ViewModel.DragAudioOutputVolumeStarted = false;
            ViewModel.SetAudioOutputVolumeCommand.Execute((int)((Slider)sender).Value);
        }
    }
}
