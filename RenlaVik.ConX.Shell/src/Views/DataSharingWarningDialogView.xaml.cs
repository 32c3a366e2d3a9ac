/*
 * Code-behind for a non-shared dialog control bound to the view model imported as
 * "DataSharingWarningDialogViewModel". The control notifies that view model through OnDisappearing
 * when it unloads, and it opens clicked links itself.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.ViewModels;
using Prism.Regions;

namespace RenlaVik.ConX.Views
{
    [Export("DataSharingWarningDialogView")]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class DataSharingWarningDialogView : UserControl
    {
        [ImportingConstructor]
        public DataSharingWarningDialogView(
            [Import("DataSharingWarningDialogViewModel")] INavigationAware vm

        )
        {
            InitializeComponent();
            DataContext = vm;

            this.Unloaded += WarningDialogView_Unloaded;
        }

        private void WarningDialogView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        /// <summary>
        /// Hands the clicked link's absolute URI to Process.Start, discards any exception, and
        /// marks the request handled whether or not the start succeeded.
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

        private DataSharingWarningDialogViewModel ViewModel
        {
            get { return DataContext as DataSharingWarningDialogViewModel; }
        }
    }
}
