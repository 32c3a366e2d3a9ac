/*
 * Hosts the toolbar of a video call. The view model exported as "ConversationToolbarViewModel" is
 * set as the data context, and each time the control unloads it is told through
 * IPageNavigationAware that it has disappeared.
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
    /// The conversation toolbar of a video call, shown in ConversationToolbarRegion.
    /// </summary>
    [Export("VideoConversationToolbarView")]
    public partial class VideoConversationToolbarView : UserControl
    {
        [ImportingConstructor]
        public VideoConversationToolbarView([Import("ConversationToolbarViewModel")] INavigationAware vm)
        {
            InitializeComponent();

            DataContext = vm;
            Unloaded += VideoConversationToolbarView_Unloaded;
        }

        void VideoConversationToolbarView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        ConversationToolbarViewModel ViewModel
        {
            // The as cast gives null for a data context of any other type.
            get { return DataContext as ConversationToolbarViewModel; }
        }
    }
}
