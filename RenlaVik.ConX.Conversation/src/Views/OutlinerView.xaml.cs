using System;
using System.Windows;
using Microsoft.Practices.ServiceLocation;
using Prism.Regions;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Conversation.Views
{
    /// <summary>
    /// A transparent topmost frame drawn around what is shared: a window (WindowOutlinerView moves
    /// it along with the window) or a whole monitor (IsDesktopHighlight). It carries the call's
    /// toolbar (ExternalToolBarView, in AnotationToolBarRegion), and it is the window that the
    /// annotation draws in: while AnotationToolBarService has its toolbar open for this frame, the
    /// canvas (AnotationCanvasView, in AnotationCanvasRegion) covers the shared object and takes
    /// the mouse.
    /// </summary>
    public partial class OutlinerView : Window
    {
        private readonly IRegionManager _regionManager;
        private Window _annotationToolbarWindow;

        public OutlinerView()
        {
            InitializeComponent();
            Closing += (o, args) => IsClosing = true;
            Closed += OutlinerView_Closed;

            _regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            _regionManager.RequestNavigate("AnotationToolBarRegion", new Uri("ExternalToolBarView", UriKind.Relative));
        }

        public bool IsClosing { get; private set; }

        /// <summary>
        /// True when the frame surrounds a monitor rather than an application's window.
        /// </summary>
        public bool IsDesktopHighlight { get; set; }

        /// <summary>
        /// The annotation toolbar drawing on this frame (AnotationToolBarService sets it when it
        /// shows the toolbar): kept above the frame. The canvas is shown until the toolbar closes.
        /// </summary>
        public Window AnnotationToolbarWindow
        {
            get { return _annotationToolbarWindow; }
            set
            {
                if (_annotationToolbarWindow != null)
                    _annotationToolbarWindow.Closed -= AnnotationToolbarWindow_Closed;
                _annotationToolbarWindow = value;
                if (value == null)
                {
                    EndAnnotation();
                    return;
                }
                value.Closed += AnnotationToolbarWindow_Closed;
                AnnotationLayer.Visibility = Visibility.Visible;
                _regionManager.RequestNavigate("AnotationCanvasRegion", new Uri("AnotationCanvasView", UriKind.Relative));
            }
        }

        /// <summary>
        /// Puts the frame on <paramref name="rect"/> (in device pixels). A maximized window or a
        /// monitor is framed inside its edges, as nothing of it lies outside the screen.
        /// </summary>
        public void Highlight(Int32Rect rect, bool isMaximized)
        {
            var dpi = new DpiHelper();
            Left = dpi.HorizontalTransform((double)rect.X);
            Top = dpi.VerticalTransform((double)rect.Y);
            Width = dpi.HorizontalTransform((double)rect.Width);
            Height = dpi.VerticalTransform((double)rect.Height);
            Frame.BorderThickness = new Thickness(isMaximized || IsDesktopHighlight ? 3 : 5);
            AnnotationLayer.Margin = Frame.BorderThickness;
        }

        /// <summary>
        /// Raises the annotation toolbar over this topmost frame.
        /// </summary>
        public void SetToolbarsOnTop()
        {
            if (AnnotationToolbarWindow == null || !AnnotationToolbarWindow.IsVisible)
                return;
            AnnotationToolbarWindow.Topmost = false;
            AnnotationToolbarWindow.Topmost = true;
        }

        private void AnnotationToolbarWindow_Closed(object sender, EventArgs e)
        {
            AnnotationToolbarWindow = null;
        }

        /// <summary>
        /// The mouse goes back to the shared object, and the canvas leaves its region.
        /// </summary>
        private void EndAnnotation()
        {
            AnnotationLayer.Visibility = Visibility.Collapsed;
            _regionManager.RequestNavigate("AnotationCanvasRegion", new Uri("DummyView", UriKind.Relative));
        }

        /// <summary>
        /// The regions are emptied while they are still this frame's (the next frame is made after
        /// this one has closed), so their views can be shown in the next one.
        /// </summary>
        private void OutlinerView_Closed(object sender, EventArgs e)
        {
            if (_annotationToolbarWindow != null)
                AnnotationToolbarWindow = null;
            _regionManager.RequestNavigate("AnotationToolBarRegion", new Uri("DummyView", UriKind.Relative));
        }
    }
}
