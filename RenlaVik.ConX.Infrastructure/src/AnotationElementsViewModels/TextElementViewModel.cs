/*
 * Text annotation element that adds editable text and font, brush, border and width settings to
 * the shared position state. The constructor places it at the given point, tags it as "Text" and
 * fills in the text, font, brush, border and width settings, after which each property is a plain
 * backing field written through SetProperty.
 */
using System.Windows;
using System.Windows.Media;

namespace RenlaVik.ConX.Infrastructure.AnotationElementsViewModels
{
    public class TextElementViewModel : AnnotationElementViewModel
    {
        public TextElementViewModel(Point point, double size, Color color)
        {
            ElementType = "Text";

            // The point sets Left and Top directly, so its X and Y become the element's position;
            // for example point (120,40) puts the element at Left 120, Top 40.
            Left = point.X;
            Top = point.Y;
            Margin = new Thickness(0, 0, 0, 0);
            // Text starts as an empty string rather than null.
            Text = string.Empty;
            // Background is the shared Transparent brush from Brushes, not a new instance.
            Background = Brushes.Transparent;
            // size is used unchanged as the font size, with no range check.
            FontSize = size;
            FontFamily = new FontFamily("Verdana");
            FontStyle = FontStyles.Normal;
            FontWeight = FontWeights.Light;
            FontStretch = FontStretches.Condensed;
            // Foreground gets a new SolidColorBrush of the given color, keeping that color's
            // alpha; AnnotationActionChangeColor later swaps this property between its own
            // brushes, which are fully opaque for text.
            Foreground = new SolidColorBrush(color);
            BorderThickness = new Thickness(1);
            IsEnabled = true;
            // MinWidth 40 and MaxWidth 350 are only stored; the setters do not clamp ActualWidth
            // or Text length to them.
            MinWidth = 40;
            MaxWidth = 350;
        }

        /// <summary>
        /// Margin starts as zero on all four sides and BorderThickness as 1 on all sides.
        /// </summary>
        private Thickness _margin;

        private string _text;

        private Brush _background;

        private double _fontSize;

        private FontFamily _fontFamily;

        private FontStyle _fontStyle;

        private FontWeight _fontWeight;

        private FontStretch _fontStretch;

        private Brush _foreground;

        private Thickness _borderThickness;

        private bool _isEnabled;

        /// <summary>
        /// ActualWidth is not set by the constructor, so it stays 0 until something assigns it.
        /// </summary>
        private double _actualWidth;

        private double _minWidth;

        private double _maxWidth;

        public Thickness Margin
        {
            get
            {
                return _margin;
            }
            set
            {
                SetProperty(ref _margin, value);
            }
        }

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                SetProperty(ref _text, value);
            }
        }

        public Brush Background
        {
            get
            {
                return _background;
            }
            set
            {
                SetProperty(ref _background, value);
            }
        }

        public double FontSize
        {
            get
            {
                return _fontSize;
            }
            set
            {
                SetProperty(ref _fontSize, value);
            }
        }

        public FontFamily FontFamily
        {
            get
            {
                return _fontFamily;
            }
            set
            {
                SetProperty(ref _fontFamily, value);
            }
        }

        public FontStyle FontStyle
        {
            get
            {
                return _fontStyle;
            }
            set
            {
                SetProperty(ref _fontStyle, value);
            }
        }

        public FontWeight FontWeight
        {
            get
            {
                return _fontWeight;
            }
            set
            {
                SetProperty(ref _fontWeight, value);
            }
        }

        public FontStretch FontStretch
        {
            get
            {
                return _fontStretch;
            }
            set
            {
                SetProperty(ref _fontStretch, value);
            }
        }

        public Brush Foreground
        {
            get
            {
                return _foreground;
            }
            set
            {
                SetProperty(ref _foreground, value);
            }
        }

        public Thickness BorderThickness
        {
            get
            {
                return _borderThickness;
            }
            set
            {
                SetProperty(ref _borderThickness, value);
            }
        }

        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                SetProperty(ref _isEnabled, value);
            }
        }

        public double ActualWidth
        {
            get
            {
                return _actualWidth;
            }
            set
            {
                SetProperty(ref _actualWidth, value);
            }
        }

        public double MinWidth
        {
            get
            {
                return _minWidth;
            }
            set
            {
                SetProperty(ref _minWidth, value);
            }
        }

        public double MaxWidth
        {
            get
            {
                return _maxWidth;
            }
            set
            {
                SetProperty(ref _maxWidth, value);
            }
        }
    }
}
