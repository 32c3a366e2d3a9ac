using System.ComponentModel.Composition;
using System.Windows;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure.Interfaces;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.Views
{
    /// <summary>
    /// Interaction logic for StatisticView.xaml
    /// </summary>
    [Export("StatisticView")]
    public partial class StatisticView : Window
    {
        /// <summary>
        /// The view model is resolved by the contract name "StatisticViewModel".
        /// </summary>
        [ImportingConstructor]
        public StatisticView([Import("StatisticViewModel")] INavigationAware vm)
        {
            InitializeComponent();

            DataContext = vm;
            //Important to call the disappearing on unload. Because unfortunately otherwise the events don't unload since the model is closed bevore and we
            //don't have a chance to close the events. Bad but for now it works.
            Unloaded += StatisticView_Unloaded;
            // Closing fires before the window unloads, so callers can tell a window that is
            // shutting down.
            Closing += (o, args) =>
                {
                    IsClosing = true;
                };
        }

        /// <summary>
        /// Once set to true, nothing here sets it back.
        /// </summary>
        public bool IsClosing { get; private set; }

        void StatisticView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        /// <summary>
        /// Returns null unless the DataContext is a StatisticViewModel; the Unloaded handler then
        /// throws.
        /// </summary>
        public StatisticViewModel ViewModel
        {
            get { return DataContext as StatisticViewModel; }
        }
    }
}
