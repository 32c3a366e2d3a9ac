/*
 * Hosts the participants-management screen for MEF. The constructor imports the view model by
 * contract name and sets it as DataContext. On Unloaded, the view calls the view model's
 * OnDisappearing through the page-navigation interface.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.PartMan.ViewModels;
using Prism.Events;
using Prism.Regions;

namespace RenlaVik.ConX.PartMan.Views
{
    [Export("ParticipantsManagementView")]
    public partial class PartManView : UserControl
    {
        [ImportingConstructor]
        public PartManView([Import("ParticipantsManagementViewModel")] INavigationAware vm)
        {
            InitializeComponent();
            
            DataContext = vm;

            Unloaded += PartManView_Unloaded;
        }

 
        private void PartManView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        /// <summary>
        /// Yields null when DataContext is not a PartManViewModel.
        /// </summary>
        PartManViewModel ViewModel { get { return DataContext as PartManViewModel; } }
        
    }
}
