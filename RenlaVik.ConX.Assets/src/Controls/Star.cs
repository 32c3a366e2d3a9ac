using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace RenlaVik.ConX.Assets.Controls
{
    /// <summary>
    /// One star of the <see cref="Rating"/> control: a flat button that shows a filled star when
    /// its State is On or while the mouse is over it, and an outlined star otherwise.
    /// </summary>
    public class Star : Button
    {
        private const string OnGlyph = "\u2605";
        private const string OffGlyph = "\u2606";

        public static readonly DependencyProperty StateProperty = DependencyProperty.Register("State",
            typeof(StarState), typeof(Star),
            new FrameworkPropertyMetadata(StarState.Off, (obj, e) => ((Star) obj).UpdateLook(((Star) obj).IsMouseOver)));

        public Star()
        {
            Background = Brushes.Transparent;
            BorderThickness = new Thickness(0);
            Cursor = Cursors.Hand;
            FontSize = 20;
            UpdateLook(false);
        }

        public StarState State
        {
            get { return (StarState) GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        public bool IsOn => State == StarState.On;

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            UpdateLook(true);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            UpdateLook(false);
        }

        private void UpdateLook(bool isHovered)
        {
            var lit = IsOn || isHovered;
            Content = lit ? OnGlyph : OffGlyph;
            Foreground = lit ? Brushes.Goldenrod : Brushes.Gray;
        }
    }
}
