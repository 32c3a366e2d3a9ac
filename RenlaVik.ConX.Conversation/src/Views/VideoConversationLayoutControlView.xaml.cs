/*
 * Hosts the layout controls of a video call. The view model exported as
 * "ConversationLayoutControlViewModel" is imported as INavigationAware, set as data context, and
 * told through IPageNavigationAware that it disappeared on each unload.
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
    /// The layout controls of a video call, shown in ConversationLayoutControlRegion.
    /// </summary>
    [Export("VideoConversationLayoutControlView")]
    public partial class VideoConversationLayoutControlView : UserControl
    {
        [ImportingConstructor]
        public VideoConversationLayoutControlView([Import("ConversationLayoutControlViewModel")] INavigationAware vm)
        {
            InitializeComponent();

            DataContext = vm;
            Unloaded += VideoConversationLayoutControlView_Unloaded;
        }

        void VideoConversationLayoutControlView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        ConversationLayoutControlViewModel ViewModel
        {
            // The as cast yields null when the data context is of another type.
            get { return DataContext as ConversationLayoutControlViewModel; }
        }
    }
}
