/*
 * Shows the main window and connects it to ShellViewModel. The window writes its title, size,
 * topmost flag and resize mode into a ShellWindowInfoService that it shares through
 * WellKnownServices. Once loaded, it listens to DialogService and places the dialog frame over its
 * client area. Key presses, activation, minimizing and closing go to the view model, and the view
 * model's full-screen and activation requests come back to change the window's style and state.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Services;
using RenlaVik.ConX.ViewModels;

namespace RenlaVik.ConX.Views
{
    /// <summary>
    /// The main window: it declares the top regions, shows the dialog that DialogService holds,
    /// keeps ShellWindowInfoService up to date and hands its events to ShellViewModel.
    /// </summary>
    [Export]
    public partial class Shell : Window
    {
        /// <summary>
        /// Created here and handed to WellKnownServices in the constructor, so other parts read the
        /// same object this window keeps up to date.
        /// </summary>
        private readonly ShellWindowInfoService _windowInfo = new ShellWindowInfoService();
        private DialogService _dialogService;
        /// <summary>
        /// The state to return to when leaving full screen or when the view model asks to be
        /// restored from minimized; it starts as Normal.
        /// </summary>
        private WindowState _restoreState = WindowState.Normal;

        [ImportingConstructor]
        public Shell(
            [Import("ShellViewModel")] ShellViewModel vm
            )
        {
            InitializeComponent();
            DataContext = vm;

            vm.WellKnownServices.ShellWindowInfoService = _windowInfo;
            vm.ActivationRequested += ViewModel_ActivationRequested;
            vm.PropertyChanged += ViewModel_PropertyChanged;

            Loaded += Shell_Loaded;
            Activated += Shell_Activated;
            Deactivated += Shell_Deactivated;
            StateChanged += Shell_StateChanged;
            SizeChanged += Shell_SizeChanged;
            Closing += Shell_Closing;
            PreviewKeyDown += Shell_PreviewKeyDown;
            // Runs before the window has a size, so ActualWidth and ActualHeight are stored as 0
            // here; SizeChanged later fills in the real values.
            UpdateWindowInfo();
        }

        private ShellViewModel ViewModel
        {
            get { return (ShellViewModel)DataContext; }
        }

        private void Shell_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.Activate();
            // An as-cast: with any other dialog service implementation this is null, the handler
            // is never attached, and the dialog layer stays as the XAML sets it.
            _dialogService = ViewModel.WellKnownServices.DialogService as DialogService;
            if (_dialogService != null)
                _dialogService.DialogChanged += DialogService_DialogChanged;
        }

        private void DialogService_DialogChanged(object sender, EventArgs e)
        {
            var options = _dialogService.Options;
            // With no dialog showing or no options to place it, the layer is collapsed.
            if (!_dialogService.IsDialogVisible || options == null)
            {
                DialogLayer.Visibility = Visibility.Collapsed;
                return;
            }

            // The options compute the frame from the window's client rectangle. A negative left or
            // top is clamped to 0 in the margin, so a start position of (-20, 30) gives a margin
            // of (0, 30, 0, 0); width and height are used as given.
            var position = options.GetStartPosition(new Rect(0, 0, ActualWidth, ActualHeight));
            DialogFrame.Margin = new Thickness(Math.Max(0, position.Left), Math.Max(0, position.Top), 0, 0);
            DialogFrame.Width = position.Width;
            DialogFrame.Height = position.Height;
            DialogLayer.Visibility = Visibility.Visible;
        }

        private void Shell_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Esc closes the dialog only when one is showing and allows closing by Esc; otherwise
            // the key goes on. F11 is published whether or not a dialog is open.
            if (e.Key == Key.Escape && _dialogService != null && _dialogService.IsDialogVisible && _dialogService.CloseDialogOnEsc)
            {
                Dialog_Close.PublishRequest(null);
                e.Handled = true;
            }
            else if (e.Key == Key.F11)
            {
                KeyPressed_F11.PublishEvent(null);
                e.Handled = true;
            }
        }

        private void Shell_Closing(object sender, CancelEventArgs e)
        {
            // ConfirmClose gets a callback that asks Yes/No in a message box owned by this window;
            // when it returns false, the close is cancelled.
            e.Cancel = !ViewModel.ConfirmClose((text, title) =>
                MessageBox.Show(this, text, title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes);
        }

        private void Shell_Activated(object sender, EventArgs e)
        {
            _windowInfo.IsShellWindowActive = true;
            ViewModel.OnWindowActivated();
        }

        private void Shell_Deactivated(object sender, EventArgs e)
        {
            _windowInfo.IsShellWindowActive = false;
            ViewModel.OnWindowDeactivated();
        }

        private void Shell_StateChanged(object sender, EventArgs e)
        {
            ViewModel.OnWindowMinimizedChanged(WindowState == WindowState.Minimized);
        }

        private void Shell_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateWindowInfo();
            // Places the dialog again on every resize, so the frame follows the new client size.
            if (_dialogService != null && _dialogService.IsDialogVisible)
                DialogService_DialogChanged(this, EventArgs.Empty);
        }

        private void ViewModel_ActivationRequested(object sender, EventArgs e)
        {
            // Restores from minimized to the saved state before activating, so the window comes
            // back as the user last had it.
            if (WindowState == WindowState.Minimized)
                WindowState = _restoreState;
            Activate();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ShellViewModel.IsFullScreen))
            {
                if (ViewModel.IsFullScreen)
                {
                    // Saves the current state, but never Minimized, so leaving full screen does
                    // not leave the window minimized.
                    _restoreState = WindowState == WindowState.Minimized ? WindowState.Normal : WindowState;
                    WindowStyle = WindowStyle.None;
                    // Going through Normal makes the change to Maximized take effect even when the
                    // window was already maximized, so it is maximized again without a border.
                    WindowState = WindowState.Normal;
                    WindowState = WindowState.Maximized;
                }
                else
                {
                    WindowStyle = WindowStyle.SingleBorderWindow;
                    WindowState = _restoreState;
                }
            }
            // Runs after every view model property change, so the shared info follows any change
            // to title, topmost flag or resize mode.
            UpdateWindowInfo();
        }

        private void UpdateWindowInfo()
        {
            _windowInfo.IsShellWindowTopmost = Topmost;
            _windowInfo.ShellWindowTitle = Title;
            _windowInfo.ShellWindowResizeMode = ResizeMode;
            _windowInfo.ShellWindowWidth = ActualWidth;
            _windowInfo.ShellWindowHeight = ActualHeight;
        }
    }
}
