/*
 * Code-behind for a non-shared dialog control bound to the view model imported as
 * "ApplyLanguageChangeDialogViewModel". On unload it calls OnDisappearing on that view model.
 * Hyperlink clicks in the dialog are routed to OnNavigate.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.ViewModels;
using Prism.Regions;

namespace RenlaVik.ConX.Views
{
    [Export("ApplyLanguageChangeDialogView")]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class ApplyLanguageChangeDialogView : UserControl
    {
        [ImportingConstructor]
        public ApplyLanguageChangeDialogView(
            [Import("ApplyLanguageChangeDialogViewModel")] INavigationAware vm

            )
        {
            InitializeComponent();
            DataContext = vm;

            this.Unloaded += ApplyLanguageChangeDialogView_Unloaded;
        }

        private void ApplyLanguageChangeDialogView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        /// <summary>
        /// Passes the link's absolute URI to Process.Start and ignores any failure to start it. The
        /// event is always marked handled, so WPF takes no further navigation action for the link.
        /// </summary>
        private void OnNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(e.Uri.AbsoluteUri);
            }
            catch (System.Exception)
            {
            }
            e.Handled = true;
        }

        private ApplyLanguageChangeDialogViewModel ViewModel
        {
            get { return DataContext as ApplyLanguageChangeDialogViewModel; }
        }
    }
}
