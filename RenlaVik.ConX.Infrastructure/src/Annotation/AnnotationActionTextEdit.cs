/*
 * An undoable text edit that is built after the text has changed: it takes the new text from the
 * element and the old text from the caller, and Do or UnDo assigns one of them back.
 */
using RenlaVik.ConX.Infrastructure.AnotationElementsViewModels;

namespace RenlaVik.ConX.Infrastructure.Annotation
{
    public class AnnotationActionTextEdit: AnnotationAction
    {
        private TextElementViewModel _element;
        private string _oldText;
        private string _newText;

        public AnnotationActionTextEdit(TextElementViewModel element, string oldText)
        {
            _element = element;
            _newText = element.Text;
            _oldText = oldText;
        }
        public override void Do()
        {
            _element.Text = _newText;
        }

        public override void UnDo()
        {
            _element.Text = _oldText;
        }
    }
}
