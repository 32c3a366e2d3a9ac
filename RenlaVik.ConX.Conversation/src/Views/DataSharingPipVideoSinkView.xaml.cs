/*
 * Shows an incoming presentation with the main video inset over it, both driven by the shared
 * DataSharingVideoSinkViewModel. Each area's size is sent to the view model, paired with the image
 * it belongs to, whenever the area resizes or the view model swaps the source holder shown in it.
 * Hiding the view tells the view model it has disappeared. Mouse input on the presentation and
 * clicks on the main video are forwarded to the view model.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RenlaVik.ConX.Assets.Helpers;
using RenlaVik.ConX.Conversation.Utils;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure.Interfaces;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.Views
{
    /// <summary>
    /// The presentation with the main video as a small picture over it, shown in VideoSinkRegion during an incoming sharing.
    /// </summary>
    [Export("DataSharingPipVideoSinkView")]
    public partial class DataSharingPipVideoSinkView : UserControl
    {
        [ImportingConstructor]
        public DataSharingPipVideoSinkView([Import("DataSharingVideoSinkViewModel")] INavigationAware vm)
        {
            InitializeComponent();

            // Set before any subscription below, because every handler reaches the view model
            // through the ViewModel cast of DataContext.
            DataContext = vm;

            IsVisibleChanged += View_IsVisibleChanged;
            // The measured element is the area container, but the size is paired with the image
            // inside it (dsVideo or mainVideo), so the view model knows which image to fit.
            dsVideoArea.SizeChanged += (o, e) => ApplyDataSharingVideoAreaSize(e.NewSize.Width, e.NewSize.Height);
            mainVideoArea.SizeChanged += (o, e) => ApplyMainVideoAreaSize(e.NewSize.Width, e.NewSize.Height);
            // Never unsubscribed, so the view model holds a reference to this view for as long as
            // the view model lives.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        public DataSharingVideoSinkViewModel ViewModel
        {
            get { return DataContext as DataSharingVideoSinkViewModel; }
        }

        /// <summary>
        /// A new holder gets its area's present size, as SizeChanged fires only on a resize.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(DataSharingVideoSinkViewModel.DataSharingVideoSourceHolder))
                ApplyDataSharingVideoAreaSize(dsVideoArea.ActualWidth, dsVideoArea.ActualHeight);
            else if (e.PropertyName == nameof(DataSharingVideoSinkViewModel.MainVideoSourceHolder))
                ApplyMainVideoAreaSize(mainVideoArea.ActualWidth, mainVideoArea.ActualHeight);
        }

        private void ApplyDataSharingVideoAreaSize(double width, double height)
        {
            ViewModel.ApplyDataSharingVideoAreaSizeCommand.Execute(new VideoAreaSizeChangedInfo(dsVideo, width, height));
        }

        private void ApplyMainVideoAreaSize(double width, double height)
        {
            ViewModel.ApplyMainVideoAreaSizeCommand.Execute(new VideoAreaSizeChangedInfo(mainVideo, width, height));
        }

        private void View_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to hidden counts, so a view that is hidden and shown again tells the
            // view model OnDisappearing once per hide.
            if (!(bool)e.NewValue)
                ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        private void dsVideo_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Wheel handling, sender included, is left wholly to the view model.
            ViewModel.DoMouseWheel(sender, e);
        }

        private void dsVideo_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The sender is passed as an Image, or as null when it is not one.
            MouseRightButtonDownActions.StretchImageByDoubleClick(e, sender as Image);
        }

        /// <summary>
        /// The click is passed on in the video's own pixels, with the video's size.
        /// </summary>
        private void mainVideo_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The position is taken relative to the main video image, not the area. Casting
            // truncates, so a click at 120.7, 45.2 on an image 640.9 by 360 sends 120, 45, 640,
            // 360.
            var position = e.GetPosition(mainVideo);
            ViewModel.VideoAreaClickCommand.Execute(
                new VideoAreaClickInfo((int)position.X, (int)position.Y, (int)mainVideo.ActualWidth, (int)mainVideo.ActualHeight));
        }
    }
}
