/*
 * Sets the SourceForSharingViewModel import as the control's data context and, when the control
 * unloads, calls OnDisappearing on it through the IPageNavigationAware interface.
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
    /// Interaction logic for SourceForSharingView.xaml
    /// </summary>
    [Export("SourceForSharingView")]
    public partial class SourceForSharingView : UserControl
    {
        /// <summary>
        /// The parameter is typed as INavigationAware, but the ViewModel property returns it only
        /// when it is a SourceForSharingViewModel.
        /// </summary>
        [ImportingConstructor]
        public SourceForSharingView([Import("SourceForSharingViewModel")] INavigationAware vm)
        {
            InitializeComponent();

            DataContext = vm;
            Unloaded += new RoutedEventHandler(SourceForSharingView_Unloaded);
        }

        void SourceForSharingView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        private SourceForSharingViewModel ViewModel
        {
            get { return DataContext as SourceForSharingViewModel; }
        }
    }
}
