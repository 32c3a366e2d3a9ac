/*
 * Keeps the annotation elements, the undo and redo history, and the editing mode and cursor that
 * the canvas binds to. Every change goes through RunAction: it runs a step, pushes it on the undo
 * stack and clears the redo stack. UnDo and ReDo then move steps between the two stacks, running
 * them backwards or forwards. The On* methods re-raise the view's pointer events so the active
 * tool can subscribe here. UnDoListHasElements, ReDoListHasElements and HasDrawedElements tell the
 * toolbar which buttons apply.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Windows.Ink;
using System.Windows.Input;
using RenlaVik.ConX.Conversation.Utils;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Annotation;
using RenlaVik.ConX.Infrastructure.AnotationElementsViewModels;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using Prism.Regions;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    /// <summary>
    /// The annotation canvas shared by the canvas view, the toolbar, the tools and the thumbs: the
    /// elements drawn, the steps that drew them (undo and redo), and the pointer input that the
    /// view forwards to the active tool.
    /// </summary>
    [Export("AnotationCanvasViewModel", typeof(INavigationAware))]
    public class AnotationCanvasViewModel : ObservableObject, IAnotationCanvasControl, IEventSubscriber
    {
        /// <summary>
        /// The most recent step sits on top. UnDo pops from here and ReDo pushes back here.
        /// </summary>
        private readonly Stack<AnnotationAction> _unDoList = new Stack<AnnotationAction>();
        /// <summary>
        /// Holds undone steps, latest on top. It is emptied whenever a new step runs.
        /// </summary>
        private readonly Stack<AnnotationAction> _reDoList = new Stack<AnnotationAction>();
        private ObservableCollection<AnnotationElementViewModel> _elements;
        private AnnotationElementViewModel _selectedValue;
        private EditingMode _editingMode = EditingMode.None;
        private Cursor _cursor;

        public AnotationCanvasViewModel()
        {
            DefaultDrawingAttributes = new DrawingAttributes();
            Elements = new ObservableCollection<AnnotationElementViewModel>();
            // Subscribes at construction, so the undo and redo keys work as soon as the view model
            // exists.
            SubscribeSelf();
        }

        ~AnotationCanvasViewModel()
        {
            Dispose(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                // Only an explicit Dispose unsubscribes; when the finalizer calls this with
                // disposing false, the subscription is left alone.
                if (disposing)
                    UnsubscribeSelf();
                // Going through the setter also detaches the CollectionChanged handler from the
                // old collection.
                Elements = null;
                Disposed = true;
            }
        }

        #region IAnotationCanvasControl

        public DrawingAttributes DefaultDrawingAttributes { get; }

        public EditingMode EditingMode
        {
            get => _editingMode;
            set => SetProperty(ref _editingMode, value);
        }

        public Cursor Cursor
        {
            get => _cursor;
            set => SetProperty(ref _cursor, value);
        }

        public event MouseButtonEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event MouseButtonEventHandler MouseUp;
        public event EventHandler<TouchEventArgs> TouchDown;
        public event EventHandler<TouchEventArgs> TouchMove;
        public event EventHandler<TouchEventArgs> TouchUp;
        public event MouseButtonEventHandler ElementMouseDoubleClick;

        public ObservableCollection<AnnotationElementViewModel> Elements
        {
            get => _elements;
            set
            {
                // The old collection is unhooked before it is replaced, so only the current
                // collection can raise HasDrawedElements.
                if (_elements != null)
                    _elements.CollectionChanged -= Elements_CollectionChanged;
                SetProperty(ref _elements, value);
                if (_elements != null)
                    _elements.CollectionChanged += Elements_CollectionChanged;
            }
        }

        public void RunAction<T>(T element, bool isAdding = true) where T : AnnotationElementViewModel
        {
            // Adding or removing one element becomes an undoable step. The collection is passed by
            // ref, and isAdding false makes the step a removal.
            RunAction(new AnnotationActionElement<T>(ref _elements, element, isAdding));
        }

        /// <summary>
        /// Does the step and makes it the one to undo next; what was undone can no longer be redone.
        /// </summary>
        public void RunAction<T>(T action) where T : AnnotationAction
        {
            // The step runs before it is recorded, so if Do throws, nothing is pushed and the redo
            // history survives.
            action.Do();
            _unDoList.Push(action);
            // For example: draw A, draw B, undo B (B moves to redo), then draw C. The redo list is
            // emptied, so B can no longer come back.
            _reDoList.Clear();
            UpdateUnDoReDo();
        }

        #endregion

        /// <summary>True while something can be undone.</summary>
        public event EventHandler<bool> UnDoListHasElements;

        /// <summary>True while something undone can be redone.</summary>
        public event EventHandler<bool> ReDoListHasElements;

        /// <summary>True while the canvas holds elements.</summary>
        public event EventHandler<bool> HasDrawedElements;

        public AnnotationElementViewModel SelectedValue
        {
            get => _selectedValue;
            set => SetProperty(ref _selectedValue, value);
        }

        public void UnDo()
        {
            // With nothing to undo this is a no-op and no events are raised.
            if (_unDoList.Count == 0)
                return;
            var action = _unDoList.Pop();
            action.UnDo();
            _reDoList.Push(action);
            UpdateUnDoReDo();
        }

        public void ReDo()
        {
            // With nothing undone to redo this is a no-op.
            if (_reDoList.Count == 0)
                return;
            var action = _reDoList.Pop();
            action.Do();
            _unDoList.Push(action);
            UpdateUnDoReDo();
        }

        /// <summary>Clears the canvas as one step, so it can be undone.</summary>
        public void OnClearAll()
        {
            // An empty canvas records no step, so undo is never spent on a clear that did nothing.
            if (Elements.Count == 0)
                return;
            // The selection is dropped before its element leaves the canvas.
            SelectedValue = null;
            RunAction(new AnnotationActionClearAll(ref _elements));
        }

        #region Pointer input from the view, passed on to the active tool

        public void OnMouseDown(object sender, MouseButtonEventArgs e) => MouseDown?.Invoke(sender, e);

        public void OnMouseMove(object sender, MouseEventArgs e) => MouseMove?.Invoke(sender, e);

        public void OnMouseUp(object sender, MouseButtonEventArgs e) => MouseUp?.Invoke(sender, e);

        public void OnTouchDown(object sender, TouchEventArgs e) => TouchDown?.Invoke(sender, e);

        public void OnTouchMove(object sender, TouchEventArgs e) => TouchMove?.Invoke(sender, e);

        public void OnTouchUp(object sender, TouchEventArgs e) => TouchUp?.Invoke(sender, e);

        public void OnElementMouseDoubleClick(object sender, MouseButtonEventArgs e) => ElementMouseDoubleClick?.Invoke(sender, e);

        #endregion

        /// <summary>
        /// The toolbar publishes Ctrl+Z and Ctrl+Y as AnnotationKeyDow: undo and redo here.
        /// </summary>
        public void SubscribeSelf()
        {
            AnnotationKeyDow.SubscribeTo(OnEvent_AnnotationKeyDown);
        }

        public void UnsubscribeSelf()
        {
            AnnotationKeyDow.UnsubscribeFrom(OnEvent_AnnotationKeyDown);
        }

        private void OnEvent_AnnotationKeyDown(KeyEventArgs e)
        {
            // Only the key is checked here. Any modifier handling is left to the publisher.
            if (e.Key == Key.Z)
                UnDo();
            else if (e.Key == Key.Y)
                ReDo();
        }

        /// <summary>
        /// The canvas leaves with the share it annotates: what was drawn and its steps go.
        /// </summary>
        public override void OnDisappearing()
        {
            SelectedValue = null;
            EditingMode = EditingMode.None;
            // Clearing raises CollectionChanged, which reports HasDrawedElements false.
            Elements.Clear();
            // The history is dropped without undoing, so nothing drawn here can return once the
            // canvas leaves.
            _unDoList.Clear();
            _reDoList.Clear();
            UpdateUnDoReDo();
        }

        private void UpdateUnDoReDo()
        {
            // Both states are re-sent on every call, whichever stack changed.
            UnDoListHasElements?.Invoke(this, _unDoList.Count > 0);
            ReDoListHasElements?.Invoke(this, _reDoList.Count > 0);
        }

        private void Elements_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Fires after every add, remove or clear, with the count after the change.
            HasDrawedElements?.Invoke(this, _elements.Count > 0);
        }
    }
}
