/*
 * Records a color change on one annotation element as two prebuilt brushes, then swaps the
 * element's pencil stroke or text foreground between them; both brushes share one alpha so undo
 * and redo keep the element's transparency.
 */
using RenlaVik.ConX.Infrastructure.AnotationElementsViewModels;
using System.Windows.Media;

namespace RenlaVik.ConX.Infrastructure.Annotation
{
    public class AnnotationActionChangeColor : AnnotationAction
    {
        AnnotationElementViewModel _element;
        Brush _oldColor;
        Brush _newColor;

        public AnnotationActionChangeColor(AnnotationElementViewModel element, Color oldColor, Color newColor)
        {
            // Alpha defaults to fully opaque; for a pencil it is read from the current stroke,
            // which must be a SolidColorBrush here. Color is a struct, so setting ScA below
            // changes only these local copies.
            float alpha = 1f;
            if (element is PencilElementViewModel)
                alpha = ((element as PencilElementViewModel).Stroke as SolidColorBrush).Color.ScA;

            _element = element;

            newColor.ScA = alpha;
            oldColor.ScA = alpha;

            _oldColor = new SolidColorBrush(oldColor);
            _newColor = new SolidColorBrush(newColor);
        }

        public override void Do()
        {
            // Elements that are neither pencil nor text are left unchanged by Do and UnDo.
            if (_element is PencilElementViewModel)
                (_element as PencilElementViewModel).Stroke = _newColor;
            else if (_element is TextElementViewModel)
                (_element as TextElementViewModel).Foreground = _newColor;
        }

        public override void UnDo()
        {
            if (_element is PencilElementViewModel)
                (_element as PencilElementViewModel).Stroke = _oldColor;
            else if (_element is TextElementViewModel)
                (_element as TextElementViewModel).Foreground = _oldColor;
        }
    }
}
