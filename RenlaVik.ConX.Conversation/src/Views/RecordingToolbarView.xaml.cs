using System.Windows;
using RenlaVik.ConX.Conversation.ViewModels;

namespace RenlaVik.ConX.Conversation.Views
{
    /// <summary>
    /// The recording toolbar that DesktopPipWindowService shows over the desktop PiP window.
    /// </summary>
    public partial class RecordingToolbarView : Window
    {
        public RecordingToolbarView(RecordingToolbarViewModel vm)
        {
            InitializeComponent();

            DataContext = vm;
            Closing += (o, args) => IsClosing = true;
        }

        public bool IsClosing { get; private set; }

        public RecordingToolbarViewModel ViewModel
        {
            get { return DataContext as RecordingToolbarViewModel; }
        }
    }
}
