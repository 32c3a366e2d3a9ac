/*
 * Contract between annotation tools and the canvas they drive. The canvas exposes default drawing
 * attributes, the current editing mode and cursor, and raw mouse and touch events. It also exposes
 * a double-click event for elements and the collection of element view models. One RunAction
 * overload takes a single element plus an isAdding flag that defaults to true; the other takes an
 * AnnotationAction.
 */
using System.Collections.ObjectModel;
using System.Windows.Ink;
using System.Windows.Input;
using RenlaVik.ConX.Infrastructure.Annotation;
using RenlaVik.ConX.Infrastructure.AnotationElementsViewModels;

namespace RenlaVik.ConX.Conversation.Utils
{
    public interface IAnotationCanvasControl
    {
        DrawingAttributes   DefaultDrawingAttributes { get; }
        EditingMode         EditingMode { get; set; }

        Cursor Cursor { get; set; }

        event MouseButtonEventHandler MouseDown;
        event MouseEventHandler MouseMove;
        event MouseButtonEventHandler MouseUp;

        event System.EventHandler<TouchEventArgs> TouchDown;
        event System.EventHandler<TouchEventArgs> TouchMove;
        event System.EventHandler<TouchEventArgs> TouchUp;

        event MouseButtonEventHandler ElementMouseDoubleClick;

        ObservableCollection<AnnotationElementViewModel> Elements { get; set; }

        void RunAction<T>(T element, bool isAdding = true) where T : AnnotationElementViewModel;

        void RunAction<T>(T action) where T : AnnotationAction;
    }
}
