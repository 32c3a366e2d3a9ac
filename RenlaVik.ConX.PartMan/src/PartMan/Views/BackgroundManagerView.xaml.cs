/*
 * Hosts the background-management screen, exported for MEF. The imported view model becomes the
 * DataContext. Size changes of the blur preview are forwarded to it, and unloading the control
 * calls its OnDisappearing.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.PartMan.ViewModels;
using Prism.Regions;

namespace RenlaVik.ConX.PartMan.Views
{
    /// <summary>
    ///     Interaction logic for BackgroundManagmentView.xaml
    /// </summary>
    [Export("BackgroundManagmentView")]
    public partial class BackgroundManagmentView : UserControl
    {
        [ImportingConstructor]
        public BackgroundManagmentView([Import("BackgroundManagmentViewModel")] INavigationAware vm )
        {
            InitializeComponent();
            DataContext = vm;

            Unloaded += BackgroundManagmentView_Unloaded;
        }
 
        /// <summary>
        /// Reaches the view model through DataContext, so the imported object must be a
        /// BackgroundManagmentViewModel that also implements IPageNavigationAware.
        /// </summary>
        private void BackgroundManagmentView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware) ViewModel).OnDisappearing();
        }

        BackgroundManagmentViewModel ViewModel { get { return DataContext as BackgroundManagmentViewModel; } }

        /// <summary>
        /// Passes the preview element's new rendered width and height so the view model can size
        /// the blurred video to match.
        /// </summary>
        private void previewBlurVideo_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ViewModel.PreviewBlurVideoApplaySize(
                
                new Size(
                e.NewSize.Width, 
                e.NewSize.Height)

                );
        }
    }
}
