/*
 * Shows a window bound to the ShowInFolderViewModel import that the user can drag by pressing the
 * left mouse button anywhere on it; it closes when its hyperlink is clicked and calls
 * OnDisappearing on the view model when unloaded.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure.Interfaces;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.Views
{
    /// <summary>
    /// Interaction logic for ShowInFolderView.xaml
    /// </summary>
    [Export("ShowInFolderView")]
    public partial class ShowInFolderView : Window
    {
        [ImportingConstructor]
        public ShowInFolderView([Import("ShowInFolderViewModel")] INavigationAware vm)
        {
            InitializeComponent();

            DataContext = vm;
            Unloaded += ShowInFolderView_Unloaded;
        }

        void ShowInFolderView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        ShowInFolderViewModel ViewModel
        {
            get { return DataContext as ShowInFolderViewModel; }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove needs the left button to be held down, so calling it from this override
            // lets a press anywhere in the window move it.
            DragMove();
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
