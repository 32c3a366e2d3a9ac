using System.Windows;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Conversation.Views
{
    /// <summary>
    /// A transparent topmost frame drawn around what is shared: a window (WindowOutlinerView moves
    /// it along with the window) or a whole monitor (IsDesktopHighlight).
    /// </summary>
    public partial class OutlinerView : Window
    {
        public OutlinerView()
        {
            InitializeComponent();
            Closing += (o, args) => IsClosing = true;
        }

        public bool IsClosing { get; private set; }

        /// <summary>
        /// True when the frame surrounds a monitor rather than an application's window.
        /// </summary>
        public bool IsDesktopHighlight { get; set; }

        /// <summary>
        /// The annotation toolbar drawn over the shared object; kept above the frame.
        /// </summary>
        public Window AnnotationToolbarWindow { get; set; }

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
    }
}
