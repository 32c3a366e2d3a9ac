/*
 * Code-behind for a non-shared, MEF-composed user control bound to the view model imported as
 * "AppLogViewModel". On unload it tells that view model it is disappearing.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Prism.Regions;
using RenlaVik.ConX.ViewModels;
using System.Windows.Controls;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Views
{
    [Export("AppLogView")]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class AppLogView : UserControl
    {
        [ImportingConstructor]
        public AppLogView(
            [Import("AppLogViewModel")] INavigationAware vm

            )
        {
            InitializeComponent();
            DataContext = vm;

            this.Unloaded += AppLogView_Unloaded;
        }

        /// <summary>
        /// ViewModel is null unless the DataContext is an AppLogViewModel, and that view model must
        /// implement IPageNavigationAware for this call to succeed.
        /// </summary>
        private void AppLogView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        private AppLogViewModel ViewModel
        {
            get { return DataContext as AppLogViewModel; }
        }
    }
}
