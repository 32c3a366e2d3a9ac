using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using RenlaVik.ConX.Infrastructure.Interfaces;
using Prism.Regions;

namespace RenlaVik.ConX.Dial.Views
{
    /// <summary>
    /// The call destination (user name, room, host, PIN, recent targets) shown in both destination
    /// regions of the dial page at once, so each navigation gets its own view (NonShared); both
    /// share the one CallDestinationViewModel.
    /// </summary>
    [Export("CallDestinationView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CallDestinationView : UserControl
    {
        /// <summary>
        /// MEF injects the view model exported as "CallDestinationViewModel".
        /// </summary>
        [ImportingConstructor]
        public CallDestinationView([Import("CallDestinationViewModel")] INavigationAware vm)
        {
            InitializeComponent();
            DataContext = vm;

            // Leaving the page stores the destination among the recent targets.
            Unloaded += CallDestinationView_Unloaded;
        }

        private void CallDestinationView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)DataContext).OnDisappearing();
        }
    }
}
