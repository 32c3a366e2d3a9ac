using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using RenlaVik.ConX.Conversation.ViewModels;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.Views
{
    /// <summary>
    /// The call's toolbar drawn over what this end shares (OutlinerView navigates it into its
    /// AnotationToolBarRegion). It runs its view model while it is loaded: the view model hides it
    /// when the mouse rests and shows it again when the mouse moves.
    /// </summary>
    [Export("ExternalToolBarView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ExternalToolBarView : UserControl
    {
        private bool _isActive;

        [ImportingConstructor]
        public ExternalToolBarView([Import("ExternalConversationToolbarViewModel")] INavigationAware vm)
        {
            InitializeComponent();

            DataContext = vm;
            Loaded += ExternalToolBarView_Loaded;
            Unloaded += ExternalToolBarView_Unloaded;
        }

        private ExternalConversationToolbarViewModel ViewModel
        {
            get { return DataContext as ExternalConversationToolbarViewModel; }
        }

        /// <summary>
        /// Loaded can come again without an Unloaded between; the view model is activated once.
        /// </summary>
        private void ExternalToolBarView_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isActive)
                return;
            _isActive = true;
            ViewModel.Activate();
            ViewModel.DrawingWindow = Window.GetWindow(this);
        }

        private void ExternalToolBarView_Unloaded(object sender, RoutedEventArgs e)
        {
            if (!_isActive)
                return;
            _isActive = false;
            ViewModel.DrawingWindow = null;
            ViewModel.Cleanup();
        }
    }
}
