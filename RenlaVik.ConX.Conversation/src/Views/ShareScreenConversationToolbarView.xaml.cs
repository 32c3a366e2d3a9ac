/*
 * Binds a toolbar control to the view model imported under the ConversationToolbarViewModel
 * contract, and calls OnDisappearing on it each time the control is unloaded.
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
    /// Interaction logic for ShareScreenConversationToolbarView.xaml
    /// </summary>
    [Export("ShareScreenConversationToolbarView")]
    public partial class ShareScreenConversationToolbarView : UserControl
    {
        /// <summary>
        /// MEF calls this constructor when it composes the ShareScreenConversationToolbarView
        /// export, passing in the named view model import.
        /// </summary>
        [ImportingConstructor]
        public ShareScreenConversationToolbarView([Import("ConversationToolbarViewModel")] INavigationAware vm)
        {
            InitializeComponent();

            DataContext = vm;
            Unloaded += ShareScreenConversationToolbarView_Unloaded;
        }

        void ShareScreenConversationToolbarView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        /// <summary>
        /// Reads the view model back from DataContext; the unload handler then casts it to
        /// IPageNavigationAware.
        /// </summary>
        ConversationToolbarViewModel ViewModel
        {
            get { return DataContext as ConversationToolbarViewModel; }
        }
    }
}
