using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Windows.Ink;
using System.Windows.Input;
using Prism.Regions;
using RenlaVik.ConX.Conversation.Utils;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Annotation;
using RenlaVik.ConX.Infrastructure.AnotationElementsViewModels;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Conversation.ViewModels
{
    /// <summary>
    /// The annotation canvas shared by its view, the toolbar, the tools and the thumbs: it holds
    /// the elements, runs every change as an annotation action kept for undo and redo, and hands
    /// the view's pointer input on to the active tool through its events.
    /// </summary>
    [Export("AnotationCanvasViewModel", typeof(INavigationAware))]
    public class AnotationCanvasViewModel : ObservableObject, IAnotationCanvasControl, IEventSubscriber
    {
        private ObservableCollection<AnnotationElementViewModel> _elements;
        private readonly Stack<AnnotationAction> _unDoActions = new Stack<AnnotationAction>();
        private readonly Stack<AnnotationAction> _reDoActions = new Stack<AnnotationAction>();
        private readonly DrawingAttributes _defaultDrawingAttributes = new DrawingAttributes();
        private AnnotationElementViewModel _selectedValue;
        private EditingMode _editingMode = EditingMode.None;
        private Cursor _cursor;

        public AnotationCanvasViewModel()
        {
            Elements = new ObservableCollection<AnnotationElementViewModel>();
            SubscribeSelf();
        }

        ~AnotationCanvasViewModel()
        {
            Dispose(false);
        }

        #region Events

        public event EventHandler<bool> UnDoListHasElements;
        public event EventHandler<bool> ReDoListHasElements;
        public event EventHandler<bool> HasDrawedElements;

        public event MouseButtonEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event MouseButtonEventHandler MouseUp;
        public event EventHandler<TouchEventArgs> TouchDown;
        public event EventHandler<TouchEventArgs> TouchMove;
        public event EventHandler<TouchEventArgs> TouchUp;
        public event MouseButtonEventHandler ElementMouseDoubleClick;

        #endregion

        #region Properties

        public ObservableCollection<AnnotationElementViewModel> Elements
        {
            get { return _elements; }
            set
            {
                if (_elements != null)
                    _elements.CollectionChanged -= Elements_CollectionChanged;
                SetProperty(ref _elements, value);
                if (_elements != null)
                    _elements.CollectionChanged += Elements_CollectionChanged;
            }
        }

        /// <summary>
        /// The element selected in the view's list.
        /// </summary>
        public AnnotationElementViewModel SelectedValue
        {
            get { return _selectedValue; }
            set { SetProperty(ref _selectedValue, value); }
        }

        public EditingMode EditingMode
        {
            get { return _editingMode; }
            set { SetProperty(ref _editingMode, value); }
        }

        public Cursor Cursor
        {
            get { return _cursor; }
            set { SetProperty(ref _cursor, value); }
        }

        public DrawingAttributes DefaultDrawingAttributes
        {
            get { return _defaultDrawingAttributes; }
        }

        #endregion

        #region Actions, undo and redo

        public void RunAction<T>(T element, bool isAdding = true) where T : AnnotationElementViewModel
        {
            RunAction(new AnnotationActionElement<T>(ref _elements, element, isAdding));
        }

        /// <summary>
        /// Applies the action and keeps it for undo; a new action ends what could be redone.
        /// </summary>
        public void RunAction<T>(T action) where T : AnnotationAction
        {
            action.Do();
            _unDoActions.Push(action);
            _reDoActions.Clear();
            RaiseUnDoReDoState();
        }

        public void UnDo()
        {
            if (_unDoActions.Count == 0)
                return;

            var action = _unDoActions.Pop();
            action.UnDo();
            _reDoActions.Push(action);
            RaiseUnDoReDoState();
        }

        public void ReDo()
        {
            if (_reDoActions.Count == 0)
                return;

            var action = _reDoActions.Pop();
            action.Do();
            _unDoActions.Push(action);
            RaiseUnDoReDoState();
        }

        public void OnClearAll()
        {
            RunAction(new AnnotationActionClearAll(ref _elements));
        }

        private void RaiseUnDoReDoState()
        {
            UnDoListHasElements?.Invoke(this, _unDoActions.Count > 0);
            ReDoListHasElements?.Invoke(this, _reDoActions.Count > 0);
        }

        private void Elements_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            HasDrawedElements?.Invoke(this, _elements.Count > 0);
        }

        #endregion

        #region Pointer input from the view

        public void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            MouseDown?.Invoke(sender, e);
        }

        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            MouseMove?.Invoke(sender, e);
        }

        public void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            MouseUp?.Invoke(sender, e);
        }

        public void OnTouchDown(object sender, TouchEventArgs e)
        {
            TouchDown?.Invoke(sender, e);
        }

        public void OnTouchMove(object sender, TouchEventArgs e)
        {
            TouchMove?.Invoke(sender, e);
        }

        public void OnTouchUp(object sender, TouchEventArgs e)
        {
            TouchUp?.Invoke(sender, e);
        }

        public void OnElementMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ElementMouseDoubleClick?.Invoke(sender, e);
        }

        #endregion

        #region IEventSubscriber

        /// <summary>
        /// The toolbar publishes Ctrl+Z and Ctrl+Y as AnnotationKeyDow.
        /// </summary>
        public virtual void SubscribeSelf()
        {
            AnnotationKeyDow.SubscribeTo(OnEvent_AnnotationKeyDown);
        }

        public virtual void UnsubscribeSelf()
        {
            AnnotationKeyDow.UnsubscribeFrom(OnEvent_AnnotationKeyDown);
        }

        private void OnEvent_AnnotationKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Z)
                UnDo();
            else if (e.Key == Key.Y)
                ReDo();
        }

        #endregion

        #region Navigation and dispose

        /// <summary>
        /// The canvas view is gone: its drawing and history go with it.
        /// </summary>
        public override void OnDisappearing()
        {
            SelectedValue = null;
            _unDoActions.Clear();
            _reDoActions.Clear();
            _elements.Clear();
            RaiseUnDoReDoState();
        }

        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                    UnsubscribeSelf();
                Disposed = true;
            }
        }

        #endregion
    }
}
