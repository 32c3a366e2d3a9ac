/*
 * Shows a data-sharing video and tells its view model the size of the area the video fills. Each
 * resize of the video area, and each change of the DataSharingVideoSourceHolder property, runs
 * ApplyDataSharingVideoAreaSizeCommand with an element, a width and a height. Hiding the control
 * calls OnDisappearing on the view model, and a right mouse button press on the video is passed to
 * a shared helper.
 */
using Prism.Events;
using Prism.Regions;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RenlaVik.ConX.Assets.Helpers;
using RenlaVik.ConX.Conversation.Utils;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Conversation.Views
{
    /// <summary>
    /// Interaction logic for DataSharingOnlySinkView.xaml
    /// </summary>
    [Export("DataSharingOnlySinkView")]
    public partial class DataSharingOnlySinkView : UserControl
    {
        [ImportingConstructor]
        public DataSharingOnlySinkView([Import("DataSharingOnlySinkViewModel")] INavigationAware vm)
        {
            InitializeComponent();

            DataContext = vm;

            IsVisibleChanged += DataSharingOnlySinkView_IsVisibleChanged;
            dsVideoArea.SizeChanged += DsVideo_SizeChanged;
            // ViewModel casts DataContext, so this subscription must come after the assignment
            // above; if the import is not a DataSharingOnlySinkViewModel, the property is null and
            // this line throws.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A newly created holder brings no SizeChanged event when the area keeps its size, so
            // the current ActualWidth and ActualHeight of dsVideoArea are sent here, paired with
            // dsVideo.
            if (e.PropertyName == "DataSharingVideoSourceHolder")
            {
                // Apply size each DataSharing holder is re-created for the first time
                ViewModel.ApplyDataSharingVideoAreaSizeCommand.Execute(
                    new VideoAreaSizeChangedInfo(dsVideo, dsVideoArea.ActualWidth, dsVideoArea.ActualHeight));
            }
        }

        private void DataSharingOnlySinkView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to hidden calls OnDisappearing; becoming visible does nothing here.
            if (!(bool)e.NewValue)
            {
                ((IPageNavigationAware)ViewModel).OnDisappearing();
            }
        }

        private void DsVideo_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ViewModel.ApplyDataSharingVideoAreaSizeCommand.Execute(
                new VideoAreaSizeChangedInfo(sender as FrameworkElement, e.NewSize.Width, e.NewSize.Height));
        }

        public DataSharingOnlySinkViewModel ViewModel
        {
            get
            {
                return DataContext as DataSharingOnlySinkViewModel;
            }
        }

        private void dsVideo_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            MouseRightButtonDownActions.StretchImageByDoubleClick(e, sender as Image);
        }
    }
}
