/*
 * Clears the shared annotation collection as one undoable step, keeping a snapshot of its contents
 * taken when the action is built.
 */
using RenlaVik.ConX.Infrastructure.AnotationElementsViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RenlaVik.ConX.Infrastructure.Annotation
{
    public sealed class AnnotationActionClearAll : AnnotationAction
    {
        public AnnotationActionClearAll(ref ObservableCollection<AnnotationElementViewModel> elements) : base(ref elements)
        {
            // The snapshot is copied at construction, so Do should run right after building the
            // action; elements added in between are cleared but not restored by UnDo.
            ActionViewModelsCollection = new List<AnnotationElementViewModel>();
            ActionViewModelsCollection.AddRange(elements);
        }

        public List<AnnotationElementViewModel> ActionViewModelsCollection { get; }

        public override void Do()
        {
            _elements.Clear();
        }

        public override void UnDo()
        {
            _elements.AddRange(ActionViewModelsCollection);
        }
    }
}
