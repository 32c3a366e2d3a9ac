using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using RenlaVik.ConX.Conversation.Utils.Thumbs;

namespace RenlaVik.ConX.Conversation.Controls
{
    /// <summary>
    /// The resize handles of an annotation element: a ResizeThumb on each corner and side, styled
    /// by the Thumb style in this decorator's resources and shown while ShowDecorator is true.
    /// A handle's drag ends here: the move thumb whose template holds this decorator would
    /// otherwise take its DragStarted/DragCompleted as its own and record a move after the resize.
    /// </summary>
    public class ResizeDecorator : Grid
    {
        public static readonly DependencyProperty ShowDecoratorProperty = DependencyProperty.Register(
            "ShowDecorator", typeof(bool), typeof(ResizeDecorator),
            new PropertyMetadata(false, (d, e) => ((ResizeDecorator)d).UpdateHandles()));

        public ResizeDecorator()
        {
            // A transparent background lets the whole frame take the mouse for moving.
            Background = Brushes.Transparent;

            AddHandle(HorizontalAlignment.Left, VerticalAlignment.Top, Cursors.SizeNWSE);
            AddHandle(HorizontalAlignment.Right, VerticalAlignment.Bottom, Cursors.SizeNWSE);
            AddHandle(HorizontalAlignment.Right, VerticalAlignment.Top, Cursors.SizeNESW);
            AddHandle(HorizontalAlignment.Left, VerticalAlignment.Bottom, Cursors.SizeNESW);
            AddHandle(HorizontalAlignment.Left, VerticalAlignment.Center, Cursors.SizeWE);
            AddHandle(HorizontalAlignment.Right, VerticalAlignment.Center, Cursors.SizeWE);
            AddHandle(HorizontalAlignment.Center, VerticalAlignment.Top, Cursors.SizeNS);
            AddHandle(HorizontalAlignment.Center, VerticalAlignment.Bottom, Cursors.SizeNS);
            UpdateHandles();
            AddHandler(Thumb.DragStartedEvent, new DragStartedEventHandler((s, e) => e.Handled = true));
            AddHandler(Thumb.DragCompletedEvent, new DragCompletedEventHandler((s, e) => e.Handled = true));
        }

        public bool ShowDecorator
        {
            get { return (bool)GetValue(ShowDecoratorProperty); }
            set { SetValue(ShowDecoratorProperty, value); }
        }

        private void AddHandle(HorizontalAlignment horizontal, VerticalAlignment vertical, Cursor cursor)
        {
            var thumb = new ResizeThumb
            {
                HorizontalAlignment = horizontal,
                VerticalAlignment = vertical,
                Cursor = cursor,
                Margin = new Thickness(-5)
            };
            thumb.SetResourceReference(StyleProperty, typeof(Thumb));
            Children.Add(thumb);
        }

        private void UpdateHandles()
        {
            foreach (UIElement handle in Children)
            {
                handle.Visibility = ShowDecorator ? Visibility.Visible : Visibility.Hidden;
            }
        }
    }
}
