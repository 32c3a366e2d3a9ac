/*
 * Code-behind for a non-shared, MEF-composed user control whose DataContext is the view model
 * imported as "AboutViewModel". When the control unloads, it calls OnDisappearing on that view
 * model.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Prism.Regions;
using RenlaVik.ConX.ViewModels;
using System.Windows.Controls;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Views
{
    [Export("AboutView")]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class AboutView : UserControl
    {
        [ImportingConstructor]
        public AboutView(
            [Import("AboutViewModel")] INavigationAware vm

            )
        {
            InitializeComponent();
            DataContext = vm;

            this.Unloaded += AboutView_Unloaded;
        }

        /// <summary>
        /// The view model must be an AboutViewModel that implements IPageNavigationAware; any other
        /// type makes ViewModel null and this call throws.
        /// </summary>
        private void AboutView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        private AboutViewModel ViewModel
        {
            get { return DataContext as AboutViewModel; }
        }
    }
}
