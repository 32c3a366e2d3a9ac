/*
 * Code-behind for the application-sharing picker. While the view is loaded, every layout pass
 * repaints a live thumbnail for each SharableApp canvas in appsGrid. Each thumbnail is clipped to
 * the part of the canvas inside the grid and scaled by the device DPI matrix. Apps whose item is
 * scrolled out of view are closed instead. Loaded starts the LayoutUpdated subscription and sorts
 * the items by DisplayName. Unloaded ends the subscription and notifies the view model.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using RenlaVik.ConX.Assets.Helpers;
using RenlaVik.ConX.Conversation.Utils;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure.Interfaces;
using static RenlaVik.ConX.Model.WinAPI;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.Views
{
    [System.ComponentModel.Composition.Export("AppSharingSourceView")]
    public partial class AppSharingSourceView : UserControl
    {
        [System.ComponentModel.Composition.ImportingConstructor]
        public AppSharingSourceView([System.ComponentModel.Composition.Import("AppSharingSourceViewModel")]INavigationAware vm)
        {
            this.InitializeComponent();
            DataContext = vm;
            Loaded += AppSharingSourceView_Loaded;
            Unloaded += AppSharingSourceView_Unloaded;
        }

        void AppSharingSourceView_LayoutUpdated(object sender, System.EventArgs e)
        {
            // LayoutUpdated fires after every layout pass, so thumbnails follow scrolling and
            // resizing for as long as this handler is attached.
            RepaintCanvasesWithAppThumbnails();
        }

        private void RepaintCanvasesWithAppThumbnails()
        {
            List<Canvas> canvases = appsGrid.GetChildren<Canvas>().ToList();
            PresentationSource ps = PresentationSource.FromVisual(this);

            // Before the view is attached to a window there is no presentation source or DPI
            // transform, so nothing is painted.
            if (ps == null || ps.CompositionTarget == null) { return; }

            Matrix dpiScalingMatrix = ps.CompositionTarget.TransformToDevice;

            //Get window that main view is on
            Window parentWindow = Window.GetWindow(this);

            // The grid and each canvas are both translated into parent-window coordinates, so
            // their rectangles can be intersected directly.
            Point appsGridLocation = appsGrid.TranslatePoint(new Point(0, 0), parentWindow);

            Rect appsGridRect = new Rect(appsGridLocation.X , appsGridLocation.Y, appsGrid.ActualWidth, appsGrid.ActualHeight);

            canvases.ForEach(canvas =>
            {
                SharableApp app = (canvas.DataContext as SharableApp);
                HwndSource target = (PresentationSource.FromVisual(canvas) as HwndSource);
                if (app != null && target != null)
                {
                    FrameworkElement templatedParent = canvas.TemplatedParent as FrameworkElement;
                    if (templatedParent.IsUserVisible(appsGrid))
                    {
                        Point point = canvas.TranslatePoint(new Point(0, 0), parentWindow);
                        // Clips the canvas to the visible grid area. For example, a 100x50 canvas
                        // at (10,20) inside an 80x200 grid at (0,0) gives (10,20,70,50).
                        Rect intersectRect = Rect.Intersect(new Rect(point.X, point.Y, canvas.ActualWidth, canvas.ActualHeight) , appsGridRect);
                        // Converts to left, top, right and bottom in truncated integers. The
                        // example above becomes (10,20,80,70).
                        RECT rect = new RECT((int)intersectRect.Left, (int)intersectRect.Top, (int)(intersectRect.Left + intersectRect.Width), (int)(intersectRect.Top + intersectRect.Height));
                        app.UpdateThumb(target.Handle, rect, dpiScalingMatrix);
                    }
                    else
                    {
                        app.Close();
                    }
                }
            });
        }

        private List<System.IntPtr> hwndList = new List<System.IntPtr>();

        private void AppSharingSourceView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Without this removal, repainting would continue on every layout pass after the view
            // is gone.
            this.LayoutUpdated -= AppSharingSourceView_LayoutUpdated;
            _prevSelected = null;
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        private void AppSharingSourceView_Loaded(object sender, RoutedEventArgs e)
        {
            // Clears the highlight on any button kept from an earlier visit before the view is
            // shown again.
            if (_prevSelected != null)
            {
                _prevSelected.Background = Brushes.Transparent;
                _prevSelected = null;
            }

            this.LayoutUpdated += AppSharingSourceView_LayoutUpdated;

            SortDescription byName = new SortDescription("DisplayName", ListSortDirection.Ascending);
            appsGrid.Items.SortDescriptions.Add(byName);
        }

        Button _prevSelected;

        private AppSharingSourceViewModel ViewModel
        {
            get { return this.DataContext as AppSharingSourceViewModel; }
        }
    }
}
