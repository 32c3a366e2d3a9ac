/*
 * Builds the settings panel, binds it to the imported "SettingsViewModel", tells that view model
 * when the panel unloads, and opens the purchase page on the Buy Now click.
 */
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Settings.Views
{
    /// <summary>
    /// The settings panel: one tab, and one region, for each settings group.
    /// </summary>
    [Export("SettingsView")]
    public partial class SettingsView : UserControl
    {
        [ImportingConstructor]
        public SettingsView([Import("SettingsViewModel")] INavigationAware vm)
        {
            InitializeComponent();
            DataContext = vm;
            Unloaded += (s, e) => ((IPageNavigationAware)DataContext).OnDisappearing();
        }

        private void BuyNow_Click(object sender, RoutedEventArgs e)
        {
            // Process.Start hands the address from the resources to the system, which opens it in
            // the default handler for that kind of address.
            Process.Start(Assets.Properties.Resources.Settings_BuyApp_SiteURI);
        }
    }
}
