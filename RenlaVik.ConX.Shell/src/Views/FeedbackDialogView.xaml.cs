using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Views
{
    /// <summary>
    /// The dialog that shows the call quality rating and message. The view model is imported by contract name and set as
    /// DataContext; the view is NonShared, so each dialog gets a new view.
    /// </summary>
    [Export("FeedbackDialogView")]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class FeedbackDialogView : UserControl
    {
        [ImportingConstructor]
        public FeedbackDialogView(
            [Import("FeedbackDialogViewModel")] INavigationAware vm
            )
        {
            InitializeComponent();
            DataContext = vm;

            this.Unloaded += FeedbackDialogView_Unloaded;
        }

        /// <summary>
        /// Tells the view model it is leaving when the dialog unloads.
        /// </summary>
        private void FeedbackDialogView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)DataContext).OnDisappearing();
        }
    }
}
