using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Views
{
    /// <summary>
    /// The dialog that shows the incoming call prompt. The view model is imported by contract name and set as
    /// DataContext; the view is NonShared, so each dialog gets a new view.
    /// </summary>
    [Export("IncomingCallDialogView")]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class IncomingCallDialogView : UserControl
    {
        [ImportingConstructor]
        public IncomingCallDialogView(
            [Import("IncomingCallDialogViewModel")] INavigationAware vm
            )
        {
            InitializeComponent();
            DataContext = vm;

            this.Unloaded += IncomingCallDialogView_Unloaded;
        }

        /// <summary>
        /// Tells the view model it is leaving when the dialog unloads.
        /// </summary>
        private void IncomingCallDialogView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)DataContext).OnDisappearing();
        }
    }
}
