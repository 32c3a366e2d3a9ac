/*
 * Lists the monitors offered for sharing. Its injected view model becomes the data context and is
 * told through IPageNavigationAware that it disappeared when the control unloads.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using RenlaVik.ConX.Infrastructure.Interfaces;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.Views
{
    /// <summary>
    /// The monitors offered for sharing, shown in MonitorSharingSourcesRegion.
    /// </summary>
    [Export("MonitorSharingSourceView")]
    public partial class MonitorSharingSourceView : UserControl
    {
        [ImportingConstructor]
        public MonitorSharingSourceView([Import("MonitorSharingSourceViewModel")] INavigationAware vm)
        {
            InitializeComponent();
            DataContext = vm;
            Unloaded += MonitorSharingSourceView_Unloaded;
        }

        void MonitorSharingSourceView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)DataContext).OnDisappearing();
        }
    }
}
