/*
 * Code-behind for the annotation toolbar window. It is injected with its view model, can be
 * dragged by the left mouse button, and forwards Ctrl+Z and Ctrl+Y presses as an AnnotationKeyDow
 * event. Unloading it calls OnDisappearing on the view model.
 */
using System.Windows;
using System.Windows.Input;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using Prism.Regions;
using ComponentModel = System.ComponentModel;

namespace RenlaVik.ConX.Conversation.Views
{
    [System.ComponentModel.Composition.Export("AnotationToolBarView")]
    public partial class AnotationToolBarView : Window
    {
        [System.ComponentModel.Composition.ImportingConstructor]
        public AnotationToolBarView([System.ComponentModel.Composition.Import("AnotationToolBarViewModel")]INavigationAware vm)
        {
            this.InitializeComponent();
            DataContext = vm;
            this.Unloaded += AnotationToolBarView_Unloaded;
        }

        void AnotationToolBarView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware )ViewModel).OnDisappearing();
        }

        private AnotationToolBarViewModel ViewModel
        {
            get { return this.DataContext as AnotationToolBarViewModel; }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove moves the window with the mouse while the left button stays pressed, so the
            // toolbar can be dragged from any area that does not handle the press itself.
            this.DragMove();
        }

        private void Toolbar_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Z || e.Key == Key.Y)
            {
                // This is a bitwise test, so Ctrl with extra modifiers, such as Ctrl+Shift+Z, also
                // publishes the event. The key is not marked handled.
                if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                {
                    EventBase<AnnotationKeyDow, KeyEventArgs>.PublishEvent(e);
                }
            }
        }
    }
}
