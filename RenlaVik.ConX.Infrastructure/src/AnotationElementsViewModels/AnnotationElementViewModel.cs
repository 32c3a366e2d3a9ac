/*
 * Holds the position, bounds and size state common to every annotation element, each value kept in
 * a backing field and written through the base class's SetProperty. Subclasses add their own
 * drawing data and set ElementType in their constructors; the undo actions read and write Left and
 * Top and branch on the runtime subclass.
 */
namespace RenlaVik.ConX.Infrastructure.AnotationElementsViewModels
{
    public class AnnotationElementViewModel : ObservableObject
    {
        /// <summary>
        /// All numeric fields start at zero, so a freshly built element sits at the origin with no
        /// size until a caller assigns values.
        /// </summary>
        private double _left = 0;
        private double _top = 0;
        private double _minLeft = 0;
        private double _minTop = 0;
        private double _maxLeft = 0;
        private double _maxTop = 0;
        private double _width = 0;
        private double _height = 0;
        private double _initialWidth = 0;
        private double _initialHeight = 0;
        private double _lastChangedHeight = 0;
        /// <summary>
        /// Left null here; the pencil and text subclasses set it to "Pencil" and "Text".
        /// </summary>
        private string _elementType;

        /// <summary>
        /// Horizontal position; AnnotationActionMove sets it from a point's X on both Do and UnDo.
        /// </summary>
        public double Left
        {
            get
            {
                return _left;
            }
            set
            {
                SetProperty(ref _left, value);
            }
        }

        public double Top
        {
            get
            {
                return _top;
            }
            set
            {
                SetProperty(ref _top, value);
            }
        }

        /// <summary>
        /// The setters of MinLeft, MinTop, MaxLeft and MaxTop only store values; nothing here
        /// clamps Left or Top into those ranges, so any limit has to be applied by the code that
        /// moves the element.
        /// </summary>
        public double MinLeft
        {
            get
            {
                return _minLeft;
            }
            set
            {
                SetProperty(ref _minLeft, value);
            }
        }

        public double MinTop
        {
            get
            {
                return _minTop;
            }
            set
            {
                SetProperty(ref _minTop, value);
            }
        }

        public double MaxLeft
        {
            get
            {
                return _maxLeft;
            }
            set
            {
                SetProperty(ref _maxLeft, value);
            }
        }

        public double MaxTop
        {
            get
            {
                return _maxTop;
            }
            set
            {
                SetProperty(ref _maxTop, value);
            }
        }
        
        public double Width
        {
            get
            {
                return _width;
            }
            set
            {
                SetProperty(ref _width, value);
            }
        }

        public double Height
        {
            get
            {
                return _height;
            }
            set
            {
                SetProperty(ref _height, value);
            }
        }

        /// <summary>
        /// Like InitialHeight and LastChangedHeight, this is stored independently of Width and
        /// Height and is never updated by their setters.
        /// </summary>
        public double InitialWidth
        {
            get
            {
                return _initialWidth;
            }
            set
            {
                SetProperty(ref _initialWidth, value);
            }
        }

        public double InitialHeight
        {
            get
            {
                return _initialHeight;
            }
            set
            {
                SetProperty(ref _initialHeight, value);
            }
        }

        public double LastChangedHeight
        {
            get
            {
                return _lastChangedHeight;
            }
            set
            {
                SetProperty(ref _lastChangedHeight, value);
            }
        }

        public string ElementType
        {
            get
            {
                return _elementType;
            }
            set
            {
                SetProperty(ref _elementType, value);
            }
        }
    }
}
