using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace RenlaVik.ConX.Assets.Helpers
{
    public static class VisualTreeExtensions
    {
        /// <summary>
        /// Every descendant of <paramref name="parent"/> in the visual tree that is a
        /// <typeparamref name="T"/>, depth first (e.g. the canvases of a list's item templates).
        /// </summary>
        public static IEnumerable<T> GetChildren<T>(this DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                yield break;
            }

            var count = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var match = child as T;
                if (match != null)
                {
                    yield return match;
                }

                foreach (var descendant in child.GetChildren<T>())
                {
                    yield return descendant;
                }
            }
        }
    }
}
