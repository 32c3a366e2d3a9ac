using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RenlaVik.ConX.Dial.ViewModels;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using Prism.Regions;

namespace RenlaVik.ConX.Dial.Views
{
    /// <summary>
    /// The DialRegion's content: the two destination regions (video and presentation mode), the
    /// join-muted choices and the settings button. NonShared, so a new home page gets its own copy.
    /// </summary>
    [Export("DialView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DialView : UserControl
    {
        /// <summary>
        /// MEF injects the view model exported as "DialViewModel".
        /// </summary>
        [ImportingConstructor]
        public DialView([Import("DialViewModel")] INavigationAware vm)
        {
            InitializeComponent();
            DataContext = vm;

            // The phone is brought into video mode whenever the dial page appears.
            Loaded += DialView_Loaded;
            Unloaded += DialView_Unloaded;
        }

        private void DialView_Loaded(object sender, RoutedEventArgs e)
        {
            ((ICommand)ViewModel.ActivatePhoneCommand).Execute(null);
        }

        private void DialView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        /// <summary>
        /// Opens the settings panel on its default tab.
        /// </summary>
        private void SettingsButton_Click(object sender, RoutedEventArgs e)
        {
            SettingsPanel_Turn.PublishRequest(null);
        }

        private DialViewModel ViewModel
        {
            get { return DataContext as DialViewModel; }
        }
    }
}
