/*
 * Moves one annotation element between two stored positions: Do writes the new point into Left and
 * Top, UnDo writes back the old point.
 */
using RenlaVik.ConX.Infrastructure.AnotationElementsViewModels;
using System.Windows;

namespace RenlaVik.ConX.Infrastructure.Annotation
{
    public sealed class AnnotationActionMove : AnnotationAction
    {
        Point _oldPoint;
        Point _newPoint;

        public AnnotationElementViewModel Element { get; }

        /// <summary>
        /// Both points come from the caller; for example old (10,20) and new (60,20) make Do set
        /// Left to 60 and UnDo return it to 10.
        /// </summary>
        public AnnotationActionMove(AnnotationElementViewModel element, Point oldPoint, Point newPoint)
        {
            Element = element;
            _oldPoint = oldPoint;
            _newPoint = newPoint;
        }

        public override void Do()
        {
            Element.Left = _newPoint.X;
            Element.Top = _newPoint.Y;
        }

        public override void UnDo()
        {
            Element.Left = _oldPoint.X;
            Element.Top = _oldPoint.Y;
        }
    }
}
