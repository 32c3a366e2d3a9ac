/*
 * Builds the home page, binds it to the imported "HomeViewModel", and calls that view model's
 * OnDisappearing when the page unloads.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Views
{
    /// <summary>
    /// The page the WorkplaceRegion shows outside a conversation; it holds the DialRegion.
    /// </summary>
    [Export("HomeView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class HomeView : UserControl
    {
        /// <summary>
        /// With the NonShared policy, every import of this view builds a new instance, each with
        /// its own imported view model.
        /// </summary>
        [ImportingConstructor]
        public HomeView(
            [Import("HomeViewModel")] INavigationAware vm
            )
        {
            InitializeComponent();
            DataContext = vm;

            this.Unloaded += HomeView_Unloaded;
        }

        /// <summary>
        /// The cast needs the view model to implement IPageNavigationAware, though only
        /// INavigationAware is imported.
        /// </summary>
        private void HomeView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)DataContext).OnDisappearing();
        }
    }
}
