/*
 * Shows the on-hold screen. The view model exported as "HoldStateViewModel" is injected as its
 * data context and is told through IPageNavigationAware that it has disappeared whenever the
 * control unloads.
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
    /// Shown in VideoSinkRegion while the call is on hold.
    /// </summary>
    [Export("HoldStateView")]
    public partial class HoldStateView : UserControl
    {
        [ImportingConstructor]
        public HoldStateView([Import("HoldStateViewModel")] INavigationAware vm)
        {
            InitializeComponent();

            DataContext = vm;
            // Unloaded can occur more than once in WPF, and each occurrence repeats
            // OnDisappearing.
            Unloaded += HoldStateView_Unloaded;
        }

        void HoldStateView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        HoldStateViewModel ViewModel
        {
            get { return DataContext as HoldStateViewModel; }
        }
    }
}
