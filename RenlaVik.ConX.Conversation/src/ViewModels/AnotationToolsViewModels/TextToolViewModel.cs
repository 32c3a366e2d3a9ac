/*
 * Implements a text annotation tool that places and edits text elements on an annotation canvas.
 * Navigating to the view runs Initialize, which first calls Cleanup, then resolves the canvas,
 * attaches mouse, touch and double-click handlers, and follows colour changes. Clicks alternate
 * through _isFirstTimeClicked: one click creates a new text element at the pointer, and the next
 * one commits it, removing it if it is blank, and also ends any edit begun by double-clicking an
 * existing element. The size, colour and cursor are pushed into the canvas's
 * DefaultDrawingAttributes while a canvas is attached. Navigating away detaches everything and
 * removes text elements whose text is empty.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Microsoft.Practices.ServiceLocation;
using Prism.Regions;
using RenlaVik.ConX.Conversation.Utils;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Annotation;
using RenlaVik.ConX.Infrastructure.AnotationElementsViewModels;

namespace RenlaVik.ConX.Conversation.ViewModels.AnotationToolsViewModels
{

    /// <summary>
    /// Exported to MEF under a contract name, the same kind of name this class uses with
    /// ServiceLocator to find the colour selector and the canvas.
    /// </summary>
    [Export("TextToolViewModel", typeof (INavigationAware))]
    public class TextToolViewModel : ObservableObject, IAnotationCanvasTool
    {
        #region Fields and Properties

        private ColorSelectorViewModel _colorSelector;
        /// <summary>
        /// Non-null only between ActivateTool and DeactivateTool; the event handlers and property
        /// setters test it to know whether the tool is attached.
        /// </summary>
        private IAnotationCanvasControl _anotationCanvasControl;

        private double _selectedSize;
        private int _selectedIndex;
        /// <summary>
        /// The only sizes offered; SelectedIndex indexes into this list, so valid indexes are 0 to
        /// 2.
        /// </summary>
        private readonly ObservableCollection<double> _avalibleSizes = new ObservableCollection<double>();

        /// <summary>
        /// Set from TouchDown until TouchUp so that a mouse down raised for the same touch does not
        /// run DownOnText a second time.
        /// </summary>
        private bool _isTouchStarted;

        private Cursor _cursor;

        /// <summary>
        /// The element created by the last first click; DownOnText disables it, or removes it if it
        /// is blank, on the following click.
        /// </summary>
        private TextElementViewModel _currentTextElement;
        private TextElementViewModel _editingElement;
        /// <summary>
        /// The text of _editingElement when its edit began; comparing against it decides whether an
        /// undoable text-edit action is recorded.
        /// </summary>
        private string _textBeforeEditing;

        /// <summary>
        /// False means the next click creates an element; true means the next click commits the
        /// pending element or edit.
        /// </summary>
        private bool _isFirstTimeClicked = false;

        /// <summary>
        /// Filled in by MEF after construction, so it cannot be used from the constructor; Activate
        /// is its first user here.
        /// </summary>
        [Import(@"Services")]
        public WellKnownServices WellKnownServices { get; set; }

        public TextToolViewModel()
            : base()
        {
            // The colour selector may resolve to null; DownOnText dereferences it without a check.
            _colorSelector = ServiceLocator.Current.GetInstance<INavigationAware>("ColorSelectorViewModel") as ColorSelectorViewModel;
            // Default font size, also the first entry of the size list, so it matches
            // SelectedIndex 0.
            _selectedSize = 12.0;

            _avalibleSizes.Add(_selectedSize);
            _avalibleSizes.Add(18.0);
            _avalibleSizes.Add(24.0);

            try
            {
                // Pack URI into the referenced assets assembly; any failure leaves _cursor null,
                // and ActivateTool then assigns null, so the canvas shows its default cursor.
                const string uri = "pack://application:,,,/RenlaVik.ConX.Assets;component/" + @"Resources/cursors/Text-cursor.cur";
                System.IO.Stream stream = System.Windows.Application.GetResourceStream(
                    new System.Uri(uri)).Stream;

                _cursor = new Cursor(stream, true);
            }
            catch (Exception)
            {
                // can't load cursor?? ignore...
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1806", Justification = "_colorSelector might be null. It is normal.")]
        public ColorSelectorViewModel ColorSelector { get {return _colorSelector;}}

        public ObservableCollection<double> AvalibleSizes
        {
            get { return _avalibleSizes; }
        }

        /// <summary>
        /// Useto draw font size indicator.
        /// </summary>
        public double SelectedSize
        {
            get { return _selectedSize; }
            // The canvas height is updated only while attached; if no canvas is attached,
            // ActivateTool copies the stored size in when it attaches.
            set
            {
                if (_anotationCanvasControl != null)
                {
                    _anotationCanvasControl.DefaultDrawingAttributes.Height = value;
                }

                // set value
                SetProperty(ref _selectedSize, value, "SelectedSize");
            }
        }

        /// <summary>
        /// Index of the selected font size.
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                SetProperty(ref _selectedIndex, value, "SelectedIndex");
                // The index is stored before the lookup, so an index outside 0 to 2 throws after
                // SelectedIndex has already changed. Example: setting 2 stores 2, then sets
                // SelectedSize to 24.0 and the canvas height to 24.
                SelectedSize = _avalibleSizes[value];
            }
        }

        #endregion

        #region IAnotationCanvasTool Members

        /// <summary>
        /// Expects a non-null control; a second call without DeactivateTool would attach the
        /// handlers twice, which is why Initialize calls Cleanup first.
        /// </summary>
        public void ActivateTool(IAnotationCanvasControl anotationCanvasControl)
        {
            _anotationCanvasControl = anotationCanvasControl;
            _anotationCanvasControl.MouseDown += AnotationCanvasControl_MouseDown;
            _anotationCanvasControl.TouchDown += AnotationCanvasControl_TouchDown;
            _anotationCanvasControl.TouchUp += AnotationCanvasControl_TouchUp;
            _anotationCanvasControl.ElementMouseDoubleClick += AnotationCanvasControl_MouseDoubleClick;
            _anotationCanvasControl.Cursor = _cursor;
            _anotationCanvasControl.EditingMode = EditingMode.Text;
            // A rectangular tip 2 wide with the font size as height, so the drawing attributes
            // mirror the chosen text size.
            _anotationCanvasControl.DefaultDrawingAttributes.StylusTip = StylusTip.Rectangle; /* Font like drawing*/
            _anotationCanvasControl.DefaultDrawingAttributes.Width = 2;
            _anotationCanvasControl.DefaultDrawingAttributes.Height = SelectedSize;
        }

        public void DeactivateTool()
        {
            if (_anotationCanvasControl != null)
            {
                // Runs while the canvas is still attached, because it reads the canvas's Elements.
                CheckForEmptyItems();

                // Resets the toggle so the next activation starts by creating an element rather
                // than committing one.
                _isFirstTimeClicked = false;

                if (_currentTextElement != null)
                {
                    _currentTextElement.IsEnabled = false;
                }

                // Unsubscribe
                _anotationCanvasControl.MouseDown -= AnotationCanvasControl_MouseDown;
                _anotationCanvasControl.TouchDown -= AnotationCanvasControl_TouchDown;
                _anotationCanvasControl.TouchUp -= AnotationCanvasControl_TouchUp;
                _anotationCanvasControl.ElementMouseDoubleClick -= AnotationCanvasControl_MouseDoubleClick;
                _anotationCanvasControl.Cursor = null;
                _anotationCanvasControl.EditingMode = EditingMode.None;
                // Clearing the reference makes later handler calls and SelectedSize changes skip
                // the canvas, and makes repeated calls do nothing.
                _anotationCanvasControl = null;
            }

        }

        #endregion
        #region INavigationAware Members

        public override void OnNavigatedTo(NavigationContext nc)
        {
            // Activation is skipped for a navigation to "DummyView" (the placeholder of a region
            // inside this view), while leaving any view always cleans up.
            ConditionalInvoke(Activate, nc, "DummyView");
        }


        public override void OnNavigatedFrom(NavigationContext nc)
        {
            // Leaving the view always detaches the tool and its colour subscription.
            Cleanup();
        }

        #endregion

        #region Self Sub/unsubscrption

        public virtual void SubscribeSelf()
        {
            if (_colorSelector != null)
                _colorSelector.PropertyChanged += ColorSelector_PropertyChanged;
        }

        public virtual void UnsubscribeSelf()
        {
            if (_colorSelector != null)
                _colorSelector.PropertyChanged -= ColorSelector_PropertyChanged;
        }

        #endregion

        #region Private Methods

        private void Activate()
        {
            WellKnownServices.Logger.Debug("TextToolViewModel.Activate()");
            Initialize();
        }

        private void Cleanup()
        {
            DeactivateTool();
            UnsubscribeSelf();
        }

        private void Initialize()
        {
            // Detaches any earlier canvas and colour subscription so that handlers are never
            // attached twice.
            Cleanup();

            // The as-cast yields null if the resolved view model is not an annotation canvas
            // control.
            IAnotationCanvasControl anotationCanvasControl = ServiceLocator.Current.GetInstance<INavigationAware>(@"AnotationCanvasViewModel") as IAnotationCanvasControl;
            ActivateTool(anotationCanvasControl);
            SubscribeSelf();
        }



        private void ColorSelector_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only colour changes matter here, and only while a canvas is attached to receive
            // them.
            if (e.PropertyName == "SelectedColor" && _anotationCanvasControl != null)
            {
                _anotationCanvasControl.DefaultDrawingAttributes.Color = _colorSelector.SelectedColor;
            }
        }



        /// <summary>
        /// On mouse click.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event data.</param>
        private void AnotationCanvasControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (_anotationCanvasControl == null)
            {
                return;
            }

            if (_isTouchStarted)
            {
                return;
            }

            // The position is relative to the sender, so the element is placed in the canvas's own
            // coordinates.
            Point clickedPoint = e.GetPosition(sender as IInputElement);
            DownOnText(clickedPoint);
        }


        /// <summary>
        /// Starts touch processing.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event data.</param>
        private void AnotationCanvasControl_TouchDown(object sender, TouchEventArgs e)
        {
            if (_anotationCanvasControl == null)
            {
                return;
            }

            UIElement element = sender as UIElement;
            if (element != null)
            {
                // Capturing the touch device makes TouchUp arrive here even if the finger leaves
                // the canvas, so _isTouchStarted is cleared.
                element.CaptureTouch(e.TouchDevice);
            }

            Point clickedPoint = e.GetTouchPoint(sender as IInputElement).Position;
            DownOnText(clickedPoint);

            // Set after DownOnText, so this touch's own element is created normally and only the
            // following mouse down is suppressed.
            _isTouchStarted = true;
        }

        private void DownOnText(Point point)
        {
            /* New text element*/
            if (!_isFirstTimeClicked)
            {
                _isFirstTimeClicked = true;

                /* Create a new text element*/
                _currentTextElement = new TextElementViewModel(point, SelectedSize, ColorSelector.SelectedColor);
                // Fixed starting width of 140 for each new text box, whatever the font size.
                _currentTextElement.Width = 140;
                // The flag is true when adding a new element; this class passes false for elements
                // that end up empty.
                _anotationCanvasControl.RunAction(_currentTextElement, true);
            }
            else
            {
                _isFirstTimeClicked = false;

                /* Let's put a text element*/
                _currentTextElement.IsEnabled = false;
                /* Let's remove the text element if no text is assigned*/
                if ((string.IsNullOrWhiteSpace(_currentTextElement.Text)) && _anotationCanvasControl.Elements.Contains(_currentTextElement))
                {
                    _anotationCanvasControl.Elements.Remove(_currentTextElement);
                }

                if (_editingElement != null)
                {
                    _editingElement.IsEnabled = false;

                    // Records an undoable edit only when the text changed, using the text captured
                    // when the double-click began the edit.
                    if (_editingElement.Text != _textBeforeEditing)
                    {
                        _anotationCanvasControl.RunAction(new AnnotationActionTextEdit(_editingElement, _textBeforeEditing));
                    }

                    // An element emptied during editing is also passed with false, after its edit
                    // action has been recorded.
                    if (String.IsNullOrEmpty(_editingElement.Text))
                    {
                        _anotationCanvasControl.RunAction(_editingElement, false);
                    }
                    _editingElement = null;                
                }
            }
        }

        /// <summary>
        /// Finishes touch processing.
        /// </summary>
        /// <param name="sender">Sender Object.</param>
        /// <param name="e">Event data.</param>
        private void AnotationCanvasControl_TouchUp(object sender, TouchEventArgs e)
        {
            UIElement element = sender as UIElement;
            if (element != null)
            {
                element.ReleaseTouchCapture(e.TouchDevice);
            }

            _isTouchStarted = false;
        }

        private void AnotationCanvasControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var item = sender as ListBoxItem;
            if (item != null)
            {
                var textElement = item.DataContext as TextElementViewModel;

                if (textElement != null)
                {
                    // True means the next click commits this edit instead of creating a new
                    // element.
                    _isFirstTimeClicked = true;

                    // A pending new element is discarded if it is empty and just disabled
                    // otherwise, so only one element is edited at a time.
                    if (string.IsNullOrEmpty(_currentTextElement.Text))
                    {
                        _anotationCanvasControl.RunAction(_currentTextElement, false);
                    }
                    else
                    {
                        _currentTextElement.IsEnabled = false;
                    }

                    // A previous edit that left its element empty is recorded and then removed
                    // before the switch to the new element.
                    if (_editingElement != null && String.IsNullOrEmpty(_editingElement.Text))
                    {
                        _anotationCanvasControl.RunAction(new AnnotationActionTextEdit(_editingElement, _textBeforeEditing));
                        _anotationCanvasControl.RunAction(_editingElement, false);
                    }

                    textElement.IsEnabled = true;
                    _editingElement = textElement;
                    _textBeforeEditing = textElement.Text;
                }
            }
        }

        /// <summary>
        /// Remove blank text elements on exit
        /// </summary>
        private void CheckForEmptyItems()
        {
            // ToList takes a snapshot so that elements can be removed without changing the
            // collection being enumerated; elements of other types are never touched.
            var emptyItems = _anotationCanvasControl.Elements.Where(x => (x as TextElementViewModel) != null
                && String.IsNullOrEmpty((x as TextElementViewModel).Text)).ToList();

            foreach (var emptyItem in emptyItems)
            {
                _anotationCanvasControl.Elements.Remove(emptyItem);
            }
        }

        #endregion

    }
}
