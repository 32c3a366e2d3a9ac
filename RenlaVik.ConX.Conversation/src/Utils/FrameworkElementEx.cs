namespace RenlaVik.ConX.Conversation.Utils
{
    using System.Windows;

    internal static class FrameworkElementEx
    {
        /// <summary>
        /// Checks if user can see a particular element inside some presenter (based on its visibility, location, etc)
        /// </summary>
        /// <param name="element">Element to check</param>
        /// <param name="container">Container to check</param>
        /// <returns>True - if element can be seen by used, False - if element is visible, but nor for used (e.g. we are scrolled or element is just outside the screen), false - if element is invisible</returns>
        public static bool IsUserVisible(this FrameworkElement element, FrameworkElement container)
        {
            // Hidden or collapsed elements return false without any layout transform.
            if (!element.IsVisible)
                return false;

            // TransformToAncestor throws if container is not a visual ancestor of element.
            Rect bounds = element.TransformToAncestor(container).TransformBounds(new Rect(0.0, 0.0, element.ActualWidth, element.ActualHeight));
            Rect rect = new Rect(0.0, 0.0, container.ActualWidth, container.ActualHeight);

            // A corner test only: an element larger than the container, with both corners outside
            // it, counts as not visible.
            return rect.Contains(bounds.TopLeft) || rect.Contains(bounds.BottomRight);
        }
    }
}
