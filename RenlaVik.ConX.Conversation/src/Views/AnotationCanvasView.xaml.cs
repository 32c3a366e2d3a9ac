/*
 * Code-behind for the annotation canvas, which takes its view model from the service locator
 * rather than by constructor injection. Mouse and touch events on the list-box canvas pass
 * straight to that view model. Arrow and Tab keys are swallowed. Text elements get editing set up
 * on double-click and have their size recorded on each resize. Unloading the view calls
 * OnDisappearing on the view model.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure.AnotationElementsViewModels;
using RenlaVik.ConX.Infrastructure.Interfaces;
using Microsoft.Practices.ServiceLocation;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.Views
{
    [SuppressMessage("ReSharper", "RedundantThisQualifier")]
    [Export("AnotationCanvasView")]
    public partial class AnotationCanvasView : Control
    {
        public AnotationCanvasView()
        {
            this.InitializeComponent();
            // The "as" cast leaves DataContext null if the registered instance is not an
            // AnotationCanvasViewModel; every handler here would then fail on ViewModel.
            this.DataContext = ServiceLocator.Current.GetInstance<INavigationAware>("AnotationCanvasViewModel") as
                AnotationCanvasViewModel;
            this.Unloaded += AnotationCanvasView_Unloaded;
        }

        void AnotationCanvasView_Unloaded(object sender, RoutedEventArgs e)
        {
            ((IPageNavigationAware)ViewModel).OnDisappearing();
        }

        private AnotationCanvasViewModel ViewModel
        {
            get { return this.DataContext as AnotationCanvasViewModel; }
        }

        private void ListBox_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.OnMouseDown(sender, e);
        }

        private void ListBox_MouseMove(object sender, MouseEventArgs e)
        {
            ViewModel.OnMouseMove(sender, e);
        }

        private void ListBox_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ViewModel.OnMouseUp(sender, e);
        }

        private void ListBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Marking these keys handled stops them routing further, so keyboard navigation cannot
            // move the selection or focus between annotation elements.
            if (e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Tab)
            {
                e.Handled = true;
            }
        }

        private void ListBoxItem_KeyDown(object sender, KeyEventArgs e)
        {
            // Repeats the ListBox filter at item level, so the keys are consumed while an item has
            // focus.
            if (e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Tab)
            {
                e.Handled = true;
            }
        }

        private void ListBoxItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var item = sender as ListBoxItem;
            if (item != null)
            {
                var textElement = item.DataContext as TextElementViewModel;
                if (textElement != null)
                {
                    var textBox = item.Template.FindName("TextBoxContent", item) as TextBox;
                    if (textBox != null)
                    {
                        // A second double-click on an element already in edit mode is consumed and
                        // is not forwarded to the view model.
                        if (textElement.IsEnabled)
                        {
                            e.Handled = true;
                            return;
                        }
                        // Enabling the element comes first, so the TextBox can take focus. The
                        // whole text is then selected before the view model is told of the
                        // double-click.
                        textElement.IsEnabled = true;
                        textBox.Focus();
                        textBox.SelectionStart = 0;
                        textBox.SelectionLength = textBox.Text.Length;
                        ViewModel.OnElementMouseDoubleClick(sender, e);
                    }
                }
            }
        }

        private void ListBoxItem_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var item = sender as ListBoxItem;
            if (item != null)
            {
                var textElement = item.DataContext as TextElementViewModel;
                if (textElement != null)
                {
                    // Because && binds tighter than ||, this reads: empty text, or (under 3
                    // characters and no initial width yet). For example, "ab" with InitialWidth 0
                    // records the initial size. "ab" with InitialWidth 40 only updates
                    // LastChangedHeight, as does any text of 3 or more characters.
                    if (string.IsNullOrEmpty(textElement.Text) ||
                        textElement.Text.Length < 3 && textElement.InitialWidth == 0)
                    {
                        textElement.InitialWidth = e.NewSize.Width;
                        textElement.InitialHeight = e.NewSize.Height;
                    }
                    else
                    {
                        textElement.LastChangedHeight = e.NewSize.Height;
                    }
                }
            }
        }

        private void ListBoxCanvas_TouchDown(object sender, TouchEventArgs e)
        {
            ViewModel.OnTouchDown(sender, e);
        }

        private void ListBoxCanvas_TouchMove(object sender, TouchEventArgs e)
        {
            ViewModel.OnTouchMove(sender, e);
        }

        private void ListBoxCanvas_TouchUp(object sender, TouchEventArgs e)
        {
            ViewModel.OnTouchUp(sender, e);
        }
    }
}
