using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace RenlaVik.ConX.Assets.Helpers
{
    public static class MouseRightButtonDownActions
    {
        /// <summary>
        /// A right-button double click switches the image between keeping its aspect ratio
        /// (Uniform) and filling its area (Fill).
        /// </summary>
        public static void StretchImageByDoubleClick(MouseButtonEventArgs e, Image image)
        {
            if (image == null || e.ClickCount != 2)
            {
                return;
            }

            image.Stretch = image.Stretch == Stretch.Fill ? Stretch.Uniform : Stretch.Fill;
            e.Handled = true;
        }
    }
}
