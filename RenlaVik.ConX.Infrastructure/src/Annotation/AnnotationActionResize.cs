/*
 * An undoable resize step for an annotation element. It records left, top, width and height before
 * and after the change, plus the point list for pencil elements, and Do or UnDo writes one
 * snapshot back onto the element. The first constructor must run after the element has been
 * resized, because it reads the new values from the element itself. The second records a
 * horizontal-only change and copies the current top, height and points into both snapshots, so
 * those stay put either way.
 */
using System.Windows;
using System.Windows.Media;
using RenlaVik.ConX.Infrastructure.AnotationElementsViewModels;

namespace RenlaVik.ConX.Infrastructure.Annotation
{
    public sealed class AnnotationActionResize : AnnotationAction
    {
        private AnnotationElementViewModel _element;
        private double _oldLeft;
        private double _newLeft;

        private double _oldTop;
        private double _newTop;

        private PointCollection _oldPoints;
        private PointCollection _newPoints;

        private double _oldWidth;
        private double _newWidth;

        private double _oldHeight;
        private double _newHeight;

        /// <summary>
        /// Old values come from the arguments and new ones from the element. For example, resizing
        /// from width 100 to 150 and then constructing this gives _oldWidth 100 and _newWidth 150.
        /// </summary>
        public AnnotationActionResize(AnnotationElementViewModel element, Point oldLeftTopPoint, PointCollection oldPoints, double oldWidth, double oldHeight)
        {
            _element = element;
            _oldLeft = oldLeftTopPoint.X;
            _oldTop = oldLeftTopPoint.Y;
            _newLeft = element.Left;
            _newTop = element.Top;
            _oldWidth = oldWidth;
            _newWidth = element.Width;
            _oldHeight = oldHeight;
            _newHeight = element.Height;

            // Only pencil elements keep points; for other elements both point fields stay null,
            // and Do and UnDo never read them.
            if (_element is PencilElementViewModel e)
            {
                _oldPoints = oldPoints;
                _newPoints = e.Points;
            }
        }
        public AnnotationActionResize(AnnotationElementViewModel element, double oldLeft, double newLeft, double oldWidth, double newWidth)
        {
            _element = element;
            _oldLeft = oldLeft;
            _newLeft = newLeft;
            _oldWidth = oldWidth;
            _newWidth = newWidth;
            _oldTop = _newTop = element.Top;
            _oldHeight = _newHeight = element.Height;
            if (_element is PencilElementViewModel e)
            {
                _oldPoints = _newPoints = e.Points;
            }
        }

        public override void Do()
        {
            _element.Left = _newLeft;
            _element.Top = _newTop;
            _element.Width = _newWidth;
            _element.Height = _newHeight;
            if (_element is PencilElementViewModel e)
            {
                e.Points = _newPoints;
            }
        }

        public override void UnDo()
        {
            _element.Left = _oldLeft;
            _element.Top = _oldTop;
            _element.Width = _oldWidth;
            _element.Height = _oldHeight;
            if (_element is PencilElementViewModel e)
            {
                e.Points = _oldPoints;
            }
        }
    }
}
