/*
 * Builds the registration page, sets the view model imported as "RegistrationSettingsViewModel" as
 * its data context, and calls that view model's OnDisappearing when the page unloads.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Settings.Views
{
    /// <summary>
    /// Registration status; the manual registration form is shown in its RegistrationDialogRegion.
    /// </summary>
    [Export("RegistrationSettingsView")]
    public partial class RegistrationSettingsView : UserControl
    {
        [ImportingConstructor]
        public RegistrationSettingsView([Import("RegistrationSettingsViewModel")] INavigationAware vm)
        {
            InitializeComponent();
            DataContext = vm;
            // The cast needs the view model to implement IPageNavigationAware, though the
            // constructor only asks for INavigationAware.
            Unloaded += (s, e) => ((IPageNavigationAware)DataContext).OnDisappearing();
        }
    }
}
