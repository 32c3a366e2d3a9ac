using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using RenlaVik.ConX.Conversation.ViewModels;

namespace RenlaVik.ConX.Conversation.Views
{
    /// <summary>
    /// The desktop picture-in-picture window that DesktopPipWindowService shows while the shell is
    /// minimized during a call.
    /// </summary>
    public partial class DesktopPipView : Window
    {
        public DesktopPipView(DesktopPipViewModel vm)
        {
            InitializeComponent();

            DataContext = vm;
            // Closing comes before the window is gone, so the service can tell a window that is
            // already closing.
            Closing += (o, args) => IsClosing = true;
            Loaded += DesktopPipView_Loaded;
        }

        /// <summary>
        /// The service hands the texture to the view model's holder after the window is made and
        /// before it is shown (and Close clears the video again), so the video is taken once the
        /// window is up.
        /// </summary>
        private void DesktopPipView_Loaded(object sender, RoutedEventArgs e)
        {
            MainVideo.Source = ViewModel?.VideoSourceHolder?.Texture?.VideoSource;
        }

        public bool IsClosing { get; private set; }

        /// <summary>
        /// True fits the whole video into the window; false fills the window with it, cropping
        /// what does not fit.
        /// </summary>
        public bool FitTextureToContainer
        {
            get { return MainVideo.Stretch == Stretch.Uniform; }
            set { MainVideo.Stretch = value ? Stretch.Uniform : Stretch.UniformToFill; }
        }

        public DesktopPipViewModel ViewModel
        {
            get { return DataContext as DesktopPipViewModel; }
        }

        /// <summary>
        /// The window has no title bar, so it is dragged by any spot.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }
    }
}
