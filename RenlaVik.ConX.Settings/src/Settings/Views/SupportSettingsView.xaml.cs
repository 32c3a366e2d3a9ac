/*
 * Builds the support page, binds it to the imported "SupportSettingsViewModel", calls its
 * OnDisappearing on unload, and opens the page's hyperlinks outside the program.
 */
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Navigation;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Settings.Views
{
    /// <summary>
    /// Technical support link, the feedback form with its attachments, and the licence key.
    /// </summary>
    [Export("SupportSettingsView")]
    public partial class SupportSettingsView : UserControl
    {
        [ImportingConstructor]
        public SupportSettingsView([Import("SupportSettingsViewModel")] INavigationAware vm)
        {
            InitializeComponent();
            DataContext = vm;
            Unloaded += (s, e) => ((IPageNavigationAware)DataContext).OnDisappearing();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The link's full address goes to the system, which opens it in the default handler.
            Process.Start(e.Uri.AbsoluteUri);
            // Marks the event handled, so the Hyperlink does not try to navigate on its own as
            // well.
            e.Handled = true;
        }
    }
}
