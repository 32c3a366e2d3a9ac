/*
 * Abstract base for undoable annotation edits: each subclass applies its change in Do and reverses
 * it in UnDo, optionally acting on a shared collection of element view models.
 */
using RenlaVik.ConX.Infrastructure.AnotationElementsViewModels;
using System.Collections.ObjectModel;

namespace RenlaVik.ConX.Infrastructure.Annotation
{
    public abstract class AnnotationAction
    {
        protected ObservableCollection<AnnotationElementViewModel> _elements;

        protected AnnotationAction(ref ObservableCollection<AnnotationElementViewModel> elements)
        {
            _elements = elements;
        }

        protected AnnotationAction()
        {
        }


        public abstract void Do();

        public abstract void UnDo();
    }
}
