/*
 * Hosts the conversation screen as a MEF-exported control whose DataContext is the imported view
 * model. When the control is unloaded it tells that view model it is disappearing, and closing the
 * HID settings popup publishes a request with false.
 */
using Prism.Regions;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure.Requests;

namespace RenlaVik.ConX.Conversation.Views
{
    /// <summary>
    /// Interaction logic for ConversationView.xaml
    /// </summary>
    [Export("ConversationView")]
    public partial class ConversationView : UserControl
    {
        [ImportingConstructor]
        public ConversationView([Import("VideoCallConversationViewModel")] INavigationAware vm)
        {
            InitializeComponent();

            DataContext = vm;

            Unloaded += ConversationView_Unloaded;
        }

        /// <summary>
        /// ViewModel reads DataContext as ConversationViewModel, so this call needs the imported
        /// object to be a ConversationViewModel that implements IPageNavigationAware.
        /// </summary>
        private void ConversationView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        private ConversationViewModel ViewModel
        {
            get
            {
                return DataContext as ConversationViewModel;
            }
        }

        private void HIDSettingsPopup_Closed(object sender, EventArgs e)
        {
            HIDSettings_Turn.PublishRequest(false);
        }
    }
}
