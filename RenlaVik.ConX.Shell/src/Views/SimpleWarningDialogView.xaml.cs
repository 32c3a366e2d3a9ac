using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Views
{
    /// <summary>
    /// The dialog that shows a short warning or notice with a title. The view model is imported by contract name and set as
    /// DataContext; the view is NonShared, so each dialog gets a new view.
    /// </summary>
    [Export("SimpleWarningDialogView")]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class SimpleWarningDialogView : UserControl
    {
        [ImportingConstructor]
        public SimpleWarningDialogView(
            [Import("SimpleWarningDialogViewModel")] INavigationAware vm
            )
        {
            InitializeComponent();
            DataContext = vm;

            this.Unloaded += SimpleWarningDialogView_Unloaded;
        }

        /// <summary>
        /// Tells the view model it is leaving when the dialog unloads.
        /// </summary>
        private void SimpleWarningDialogView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)DataContext).OnDisappearing();
        }
    }
}
