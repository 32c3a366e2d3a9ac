using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Views
{
    /// <summary>
    /// The dialog that shows whether to leave the meeting. The view model is imported by contract name and set as
    /// DataContext; the view is NonShared, so each dialog gets a new view.
    /// </summary>
    [Export("LeaveMeetingView")]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class LeaveMeetingView : UserControl
    {
        [ImportingConstructor]
        public LeaveMeetingView(
            [Import("LeaveMeetingViewModel")] INavigationAware vm
            )
        {
            InitializeComponent();
            DataContext = vm;

            this.Unloaded += LeaveMeetingView_Unloaded;
        }

        /// <summary>
        /// Tells the view model it is leaving when the dialog unloads.
        /// </summary>
        private void LeaveMeetingView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)DataContext).OnDisappearing();
        }
    }
}
