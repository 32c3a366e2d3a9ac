using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RenlaVik.ConX.Conversation.Utils.Thumbs;

namespace RenlaVik.ConX.Conversation.Controls
{
    /// <summary>
    /// The frame laid over an annotation element on the canvas: dragging it moves the element
    /// (MoveThumb), its template holds the resize handles (ResizeDecorator), and pressing it
    /// selects the element's list item, which the thumb's own mouse handling would otherwise stop.
    /// </summary>
    public class ThumbWithRect : MoveThumb
    {
        /// <summary>
        /// The cursor shown over the frame; the canvas styles set it per selection state.
        /// </summary>
        public static readonly DependencyProperty OverrideCursorProperty = DependencyProperty.Register(
            "OverrideCursor", typeof(Cursor), typeof(ThumbWithRect),
            new PropertyMetadata(null, (d, e) => ((ThumbWithRect)d).Cursor = (Cursor)e.NewValue));

        /// <summary>
        /// True while the mouse is over the frame or one of its handles.
        /// </summary>
        public static readonly DependencyProperty IsMouseOverOnChildProperty = DependencyProperty.Register(
            "IsMouseOverOnChild", typeof(bool), typeof(ThumbWithRect), new PropertyMetadata(false));

        public Cursor OverrideCursor
        {
            get { return (Cursor)GetValue(OverrideCursorProperty); }
            set { SetValue(OverrideCursorProperty, value); }
        }

        public bool IsMouseOverOnChild
        {
            get { return (bool)GetValue(IsMouseOverOnChildProperty); }
            set { SetValue(IsMouseOverOnChildProperty, value); }
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (TemplatedParent is ListBoxItem item)
                item.IsSelected = true;
            base.OnPreviewMouseLeftButtonDown(e);
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            IsMouseOverOnChild = true;
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            IsMouseOverOnChild = false;
        }
    }
}
