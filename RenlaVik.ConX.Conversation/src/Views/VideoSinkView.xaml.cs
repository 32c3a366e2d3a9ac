using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RenlaVik.ConX.Conversation.Utils;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure.Interfaces;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.Views
{
    /// <summary>
    /// The video sink of a call with incoming video and nothing shared, shown in VideoSinkRegion.
    /// </summary>
    [Export("VideoSinkView")]
    public partial class VideoSinkView : UserControl
    {
        [ImportingConstructor]
        public VideoSinkView([Import("VideoSinkViewModel")] INavigationAware vm)
        {
            InitializeComponent();

            DataContext = vm;

            IsVisibleChanged += VideoSinkView_IsVisibleChanged;
            mainVideoArea.SizeChanged += MainVideoArea_SizeChanged;
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// A new holder gets the area's present size, as SizeChanged fires only on a resize.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(VideoSinkViewModel.MainVideoSourceHolder))
            {
                ViewModel.ApplyMainVideoAreaSizeCommand.Execute(
                    new VideoAreaSizeChangedInfo(mainVideo, mainVideoArea.ActualWidth, mainVideoArea.ActualHeight));
            }
        }

        private void VideoSinkView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
            {
                ((IPageNavigationAware)ViewModel).OnDisappearing();
            }
        }

        private void MainVideoArea_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ViewModel.ApplyMainVideoAreaSizeCommand.Execute(
                new VideoAreaSizeChangedInfo(mainVideo, e.NewSize.Width, e.NewSize.Height));
        }

        /// <summary>
        /// The click is passed on in the video's own pixels, with the video's size.
        /// </summary>
        private void mainVideo_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var position = e.GetPosition(mainVideo);
            ViewModel.VideoAreaClickCommand.Execute(
                new VideoAreaClickInfo((int)position.X, (int)position.Y, (int)mainVideo.ActualWidth, (int)mainVideo.ActualHeight));
        }

        public VideoSinkViewModel ViewModel
        {
            get { return DataContext as VideoSinkViewModel; }
        }
    }
}
