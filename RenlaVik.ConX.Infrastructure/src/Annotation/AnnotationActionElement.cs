/*
 * Adds or removes one element of the shared annotation collection as an undoable step; the
 * isAdding flag picks which operation Do performs, and UnDo performs the other.
 */
using RenlaVik.ConX.Infrastructure.AnotationElementsViewModels;
using System.Collections.ObjectModel;

namespace RenlaVik.ConX.Infrastructure.Annotation
{
    public sealed class AnnotationActionElement<T> : AnnotationAction where T: AnnotationElementViewModel
    {
        public AnnotationActionElement(ref ObservableCollection<AnnotationElementViewModel> elements, T element, bool isAdding = true) : base(ref elements)
        {
            _element = element;
            _isAdding = isAdding;
        }

        public T _element { get; }

        bool _isAdding;

        public override void Do()
        {
            if (_isAdding)
                Add();
            else
                Remove();
        }

        public override void UnDo()
        {
            if (_isAdding)
                Remove();
            else
                Add();
        }

        void Add()
        {
            _elements.Add(_element);
        }

        void Remove()
        {
            // Collection Remove drops only the first matching occurrence and does nothing if the
            // element is absent, so undoing an add leaves any duplicate entries in place.
            _elements.Remove(_element);
        }
    }
}
