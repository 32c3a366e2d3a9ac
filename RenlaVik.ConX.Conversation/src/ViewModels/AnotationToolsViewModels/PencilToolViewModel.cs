/*
 * Turns mouse and touch drags on an annotation canvas into freehand pencil elements, and keeps the
 * canvas's default ink attributes in step with the chosen size and colour. Navigating to the tool
 * looks up the canvas through the service locator, hooks its pointer events and listens to the
 * colour selector. Navigating away unhooks both. A press creates a PencilElementViewModel and
 * hands it to the canvas. Each move then appends a point relative to the element's top-left corner
 * and resizes the element. Release adds the final point and records the point bounds. The shared
 * _currentPencilElement is non-null only while a stroke is in progress.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using RenlaVik.ConX.Conversation.Utils;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.AnotationElementsViewModels;
using Prism.Mvvm;
using Prism.Regions;
using System.Linq;
using RenlaVik.ConX.Infrastructure.Interfaces;
using Microsoft.Practices.ServiceLocation;
using System.ComponentModel.Composition;

namespace RenlaVik.ConX.Conversation.ViewModels.AnotationToolsViewModels
{
    /// <summary>
    /// Exported to MEF under the contract name "PencilToolViewModel" as INavigationAware, the same
    /// way the colour selector and canvas view models are looked up by name below.
    /// </summary>
    [Export("PencilToolViewModel", typeof(INavigationAware))]
    public class PencilToolViewModel : ObservableObject, IAnotationCanvasTool, IEventSubscriber
    {
        #region Fields

        private ColorSelectorViewModel _colorSelector;

        /// <summary>
        /// Holds the canvas only while the tool is active. DeactivateTool sets it back to null,
        /// which the event handlers and SelectedSize setter check for.
        /// </summary>
        public IAnotationCanvasControl _anotationCanvasControl;

        private double _selectedSize;

        /// <summary>
        /// The sizes offered for selection. Values are in the same units as Left/Top and
        /// StrokeThickness.
        /// </summary>
        private readonly ObservableCollection<double> _avalibleSizes = new ObservableCollection<double>();

        private float _transparancy;

        private Cursor _cursor;

        /// <summary>
        /// Set while a touch stroke is in progress so the mouse handlers ignore mouse events that
        /// arrive during it, keeping one gesture from starting two elements.
        /// </summary>
        private bool _isTouchStarted = false;

        private PencilElementViewModel _currentPencilElement;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The first size in the list is the initial selection, 2, followed by 14 and 24.
        /// </summary>
        public PencilToolViewModel()
        {
            this._colorSelector = ServiceLocator.Current.GetInstance<INavigationAware>("ColorSelectorViewModel") as ColorSelectorViewModel;
            this._selectedSize = 2;
            this._avalibleSizes.Add(_selectedSize);
            this._avalibleSizes.Add(14);
            this._avalibleSizes.Add(24);
        }

        /// <summary>
        /// Finalizer path. Dispose ignores the disposing flag, so the canvas is unhooked here too
        /// if it was never disposed explicitly.
        /// </summary>
        ~PencilToolViewModel()
        {
            Dispose(false);
        }
        #endregion
        #region Properties

        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        public ColorSelectorViewModel ColorSelector
        {
            get
            {
                return this._colorSelector;
            }
        }

        public ObservableCollection<double> AvalibleSizes
        {
            get
            {
                return this._avalibleSizes;
            }
        }

        public double SelectedSize
        {
            get
            {
                return this._selectedSize;
            }

            // The canvas attributes are updated before the stored value changes, so ink drawn
            // natively by the canvas uses the new size straight away. While inactive, only the
            // stored value changes, and ActivateTool applies it later.
            set
            {
                if (_anotationCanvasControl != null)
                {
                    this._anotationCanvasControl.DefaultDrawingAttributes.Height = value;
                    this._anotationCanvasControl.DefaultDrawingAttributes.Width = value;
                }

                this.SetProperty(ref this._selectedSize, value);
            }
        }

        public float Transparancy
        {
            get
            {
                return this._transparancy;
            }
            set
            {
                this.SetProperty(ref this._transparancy, value);
            }
        }

        /// <summary>
        /// Only read when the tool is activated. Changing it afterwards does not change the canvas
        /// cursor until the next activation.
        /// </summary>
        public Cursor Cursor
        {
            get
            {
                return this._cursor;
            }
            set
            {
                this.SetProperty(ref this._cursor, value);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Activation goes through the base class's ConditionalInvoke with the navigation context
        /// and the name "DummyView".
        /// </summary>
        public override void OnNavigatedTo(NavigationContext nc)
        {
            base.ConditionalInvoke(Activate, nc, "DummyView");
        }

        public override void OnNavigatedFrom(NavigationContext nc)
        {
            Cleanup();
        }

        public virtual void SubscribeSelf()
        {
            this._colorSelector.PropertyChanged += ColorSelector_PropertyChanged;
        }

        public virtual void UnsubscribeSelf()
        {
            this._colorSelector.PropertyChanged -= ColorSelector_PropertyChanged;
        }

        private void Activate()
        {
            WellKnownServices.Logger.Debug("PencilToolViewModel.Activate()");
            Initialize();
        }

        private void Cleanup()
        {
            DeactivateTool();
            UnsubscribeSelf();
        }

        /// <summary>
        /// Cleanup runs first so that activating twice neither subscribes the handlers twice nor
        /// leaves the previous canvas hooked.
        /// </summary>
        private void Initialize()
        {
            Cleanup();

            var anotationCanvasControl = ServiceLocator.Current.GetInstance<INavigationAware>("AnotationCanvasViewModel") as IAnotationCanvasControl;

            this.ActivateTool(anotationCanvasControl);

            this.SubscribeSelf();
        }

        /// <summary>
        /// Only SelectedColor changes are forwarded, and only while a canvas is attached.
        /// </summary>
        private void ColorSelector_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ColorSelector.SelectedColor) && _anotationCanvasControl != null)
            {
                this._anotationCanvasControl.DefaultDrawingAttributes.Color = this._colorSelector.SelectedColor;
            }
        }

        /// <summary>
        /// Precondition: anotationCanvasControl must not be null, since it is dereferenced at once.
        /// The handlers are added with +=, so calling this again without DeactivateTool would hook
        /// every event twice. Initialize avoids this by calling Cleanup first.
        /// </summary>
        public void ActivateTool(IAnotationCanvasControl anotationCanvasControl)
        {
            this._anotationCanvasControl = anotationCanvasControl;
            this._anotationCanvasControl.MouseDown += AnotationCanvasControl_MouseDown;
            this._anotationCanvasControl.MouseMove += AnotationCanvasControl_MouseMove;
            this._anotationCanvasControl.MouseUp += AnotationCanvasControl_MouseUp;
            this._anotationCanvasControl.TouchDown += AnotationCanvasControl_TouchDown;
            this._anotationCanvasControl.TouchMove += AnotationCanvasControl_TouchMove;
            this._anotationCanvasControl.TouchUp += AnotationCanvasControl_TouchUp;
            this._anotationCanvasControl.EditingMode = EditingMode.Ink;
            this._anotationCanvasControl.Cursor = this.Cursor;
            this._anotationCanvasControl.DefaultDrawingAttributes.StylusTip = System.Windows.Ink.StylusTip.Ellipse;
            this._anotationCanvasControl.DefaultDrawingAttributes.Color = this.ColorSelector.SelectedColor;
            this._anotationCanvasControl.DefaultDrawingAttributes.Height = this.SelectedSize;
            this._anotationCanvasControl.DefaultDrawingAttributes.Width = this.SelectedSize;
        }

        private void AnotationCanvasControl_TouchDown(object sender, TouchEventArgs e)
        {
            if (this._anotationCanvasControl == null) return;

            // Touch strokes start only when the touch lands on a ScrollViewer. Touches whose
            // original source is any other element are ignored and leave no stroke in progress.
            if (!(e.OriginalSource is System.Windows.Controls.ScrollViewer))
            {
                return;

            }
            this._isTouchStarted = true;
            (sender as UIElement)?.CaptureTouch(e.TouchDevice);

            var p = e.GetTouchPoint(sender as IInputElement).Position;

            DownOnPoint(p);
        }

        private void AnotationCanvasControl_TouchMove(object sender, TouchEventArgs e)
        {
            if (this._currentPencilElement == null) return;

            var c = e.GetTouchPoint(sender as IInputElement).Position;

            MoveToPoint(c);
        }

        private void AnotationCanvasControl_TouchUp(object sender, TouchEventArgs e)
        {
            if (this._currentPencilElement == null) return;

            var c = e.GetTouchPoint(sender as IInputElement).Position;

            UpOnPoint(c);

            (sender as UIElement)?.ReleaseTouchCapture(e.TouchDevice);

            this._currentPencilElement = null;
            this._isTouchStarted = false;
        }

        /// <summary>
        /// Safe to call repeatedly. After the first call the canvas is null and nothing happens.
        /// </summary>
        public void DeactivateTool()
        {
            if (_anotationCanvasControl != null)
            {
                this._anotationCanvasControl.EditingMode = EditingMode.None;
                this._anotationCanvasControl.MouseDown -= this.AnotationCanvasControl_MouseDown;
                this._anotationCanvasControl.MouseMove -= this.AnotationCanvasControl_MouseMove;
                this._anotationCanvasControl.MouseUp -= this.AnotationCanvasControl_MouseUp;
                this._anotationCanvasControl.TouchDown -= AnotationCanvasControl_TouchDown;
                this._anotationCanvasControl.TouchMove -= AnotationCanvasControl_TouchMove;
                this._anotationCanvasControl.TouchUp -= AnotationCanvasControl_TouchUp;
                this._anotationCanvasControl.Cursor = null;
                this._anotationCanvasControl = null;
            }
        }

       /// <summary>
       /// Guarded by Disposed so the cleanup runs at most once, whether reached from Dispose or the
       /// finalizer.
       /// </summary>
       protected override void Dispose(bool disposing)
       {
           if (!this.Disposed)
           {
               Cleanup();
               Disposed = true;
           }
       }

        private void AnotationCanvasControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (this._isTouchStarted) return;

            if (this._anotationCanvasControl == null) return;

            (sender as UIElement)?.CaptureMouse();

            var firstPoint = e.GetPosition(sender as IInputElement);

            DownOnPoint(firstPoint);
        }

        /// <summary>
        /// The element's Left/Top become the press position, and its Points are stored relative to
        /// that corner, so the first point is (0,0). Width and Height start at the stroke size.
        /// </summary>
        private void DownOnPoint(Point firstPoint)
        {
            this._currentPencilElement = new PencilElementViewModel();
            this._currentPencilElement.Left = firstPoint.X;
            this._currentPencilElement.Top = firstPoint.Y;
            this._currentPencilElement.StrokeThickness = this.SelectedSize;
            this._currentPencilElement.Width = this.SelectedSize;
            this._currentPencilElement.Height = this.SelectedSize;
            var color = this.ColorSelector.SelectedColor;
            // ScA is the scRGB alpha, from 0 (transparent) to 1 (opaque). A copy of the selected
            // colour is changed, and the selector's own colour stays as it was.
            color.ScA = this.Transparancy;
            this._currentPencilElement.Stroke = new SolidColorBrush(color);
            this._currentPencilElement.Points.Add(new Point());

            // Hands the new element to the canvas before any further points exist. Later moves
            // change its Points, Width and Height in place.
            this._anotationCanvasControl.RunAction(this._currentPencilElement, true);
        }

        private void AnotationCanvasControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this._isTouchStarted) return;

            if (this._currentPencilElement == null) return;

            var nextPoint = e.GetPosition(sender as IInputElement);

            MoveToPoint(nextPoint);
        }

        /// <summary>
        /// Converts the point to element-relative coordinates. If the point lies left of or above
        /// the current corner, the corner moves to it and every earlier point is shifted by the
        /// same amount, so all points stay non-negative. Example: with Left 100, a move to X 90
        /// gives dif -10. Left becomes 90, the new X is 0, and an earlier point at X 0 becomes 10.
        /// </summary>
        private void MoveToPoint(Point nextPoint)
        {
            // A new collection is built and assigned rather than mutating the existing one, so the
            // Points setter fires and any binding sees the change.
            var temp = new PointCollection(this._currentPencilElement.Points);

            double dif = nextPoint.X - this._currentPencilElement.Left;
            if (dif < 0)
            {
                this._currentPencilElement.Left += dif;
                nextPoint.X = 0;
                for (var i = 0; i < temp.Count; ++i)
                {
                    var p = temp[i];
                    temp[i] = new Point(p.X + (-1 * dif), p.Y);
                }
            }
            else
            {
                nextPoint.X -= this._currentPencilElement.Left;
            }

            dif = nextPoint.Y - this._currentPencilElement.Top;
            if (dif < 0)
            {
                this._currentPencilElement.Top += dif;
                nextPoint.Y = 0;
                for (var i = 0; i < temp.Count; ++i)
                {
                    var p = temp[i];
                    temp[i] = new Point(p.X , p.Y + (-1 * dif));
                }
            }
            else
            {
                nextPoint.Y -= this._currentPencilElement.Top;
            }

            temp.Add(nextPoint);
            this._currentPencilElement.Points = temp;


            var minX = temp.Min((o) => o.X);
            var minY = temp.Min((o) => o.Y);
            var maxX = temp.Max((o) => o.X);
            var maxY = temp.Max((o) => o.Y);

            // Width is the point extent plus half the stroke thickness, with half the thickness as
            // a floor. Example: size 2 and the points above spanning X 0 to 10 give a Width of 1 +
            // 10 - 0 = 11.
            if (this._currentPencilElement.Width < this._currentPencilElement.StrokeThickness/ 2)
            {
                this._currentPencilElement.Width = this._currentPencilElement.StrokeThickness / 2;
            }
            else
            {
                this._currentPencilElement.Width = this._currentPencilElement.StrokeThickness / 2 + maxX - minX;
            }

            if (this._currentPencilElement.Height < this._currentPencilElement.StrokeThickness / 2)
            {
                this._currentPencilElement.Height = this._currentPencilElement.StrokeThickness / 2;
            }
            else
            {
                this._currentPencilElement.Height = this._currentPencilElement.StrokeThickness / 2 + maxY - minY;

            }
        }


        private void AnotationCanvasControl_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this._isTouchStarted) return;

            if (this._currentPencilElement == null) return;

            var lastPoint = e.GetPosition(sender as IInputElement);

            UpOnPoint(lastPoint);

            (sender as UIElement)?.ReleaseMouseCapture();

            this._currentPencilElement = null;

        }

        /// <summary>
        /// Unlike MoveToPoint, this does not move the corner. A release left of or above Left/Top
        /// therefore adds a point with a negative coordinate, which the recorded MinLeft/MinTop
        /// reflect.
        /// </summary>
        private void UpOnPoint(Point lastPoint)
        {
            lastPoint.X -= this._currentPencilElement.Left;
            lastPoint.Y -= this._currentPencilElement.Top;

            var temp = new PointCollection(this._currentPencilElement.Points);
            temp.Add(lastPoint);
            this._currentPencilElement.Points = temp;

            // The bounds are taken over all points, including the final one, in element-relative
            // coordinates.
            this._currentPencilElement.MinLeft = temp.Min((o) => o.X);
            this._currentPencilElement.MinTop = temp.Min((o) => o.Y);

            this._currentPencilElement.MaxLeft = temp.Max((o) => o.X);
            this._currentPencilElement.MaxTop = temp.Max((o) => o.Y);
        }


        #endregion
    }
}
