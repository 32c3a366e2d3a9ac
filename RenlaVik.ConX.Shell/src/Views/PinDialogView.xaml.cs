using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Prism.Regions;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Views
{
    /// <summary>
    /// The dialog that shows the meeting PIN the conference asks for. The view model is imported by contract name and set as
    /// DataContext; the view is NonShared, so each dialog gets a new view.
    /// </summary>
    [Export("PinDialogView")]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class PinDialogView : UserControl
    {
        [ImportingConstructor]
        public PinDialogView(
            [Import("PinDialogViewModel")] INavigationAware vm
            )
        {
            InitializeComponent();
            DataContext = vm;

            this.Unloaded += PinDialogView_Unloaded;
        }

        /// <summary>
        /// Tells the view model it is leaving when the dialog unloads.
        /// </summary>
        private void PinDialogView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)DataContext).OnDisappearing();
        }
    }
}
