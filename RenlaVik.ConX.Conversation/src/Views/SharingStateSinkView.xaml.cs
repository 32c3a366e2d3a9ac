/*
 * Puts the SharingStateSinkViewModel import into this control's data context and forwards the
 * control's Unloaded event to that view model's OnDisappearing.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure.Interfaces;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.Views
{
    /// <summary>
    /// Interaction logic for SharingStateSinkView.xaml
    /// </summary>
    [Export("SharingStateSinkView")]
    public partial class SharingStateSinkView : UserControl
    {
        [ImportingConstructor]
        public SharingStateSinkView([Import("SharingStateSinkViewModel")] INavigationAware vm)
        {
            InitializeComponent();

            DataContext = vm;
            // Unloaded is raised each time the loaded control leaves the element tree, so
            // OnDisappearing can run more than once over the control's life.
            Unloaded += new RoutedEventHandler(SharingStateSinkView_Unloaded);
        }

        void SharingStateSinkView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        private SharingStateSinkViewModel ViewModel
        {
            get { return DataContext as SharingStateSinkViewModel; }
        }
    }
}
