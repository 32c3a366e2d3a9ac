/*
 * Hosts a view model that MEF supplies by contract name as the control's data context, and tells
 * that view model it is disappearing whenever WPF unloads the control.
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
    /// Interaction logic for ShareScreenConversationLayoutControlView.xaml
    /// </summary>
    [Export("ShareScreenConversationLayoutControlView")]
    public partial class ShareScreenConversationLayoutControlView: UserControl
    {
        [ImportingConstructor]
        public ShareScreenConversationLayoutControlView([Import("ConversationLayoutControlViewModel")] INavigationAware vm)
        {
            InitializeComponent();

            // Assigned after InitializeComponent, so it replaces any data context the markup gives
            // the control itself.
            DataContext = vm;
            Unloaded += ShareScreenConversationLayoutControlView_Unloaded;
        }

        void ShareScreenConversationLayoutControlView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        ConversationLayoutControlViewModel ViewModel
        {
            // Yields null if the injected view model is some other type.
            get { return DataContext as ConversationLayoutControlViewModel; }
        }
    }
}
