/*
 * Freehand annotation element holding a point list plus stroke brush and thickness on top of the
 * shared position state, and tagging itself as "Pencil" on construction.
 */
using System.Windows.Media;

namespace RenlaVik.ConX.Infrastructure.AnotationElementsViewModels
{
    public class PencilElementViewModel : AnnotationElementViewModel
    {
        /// <summary>
        /// Points starts as an empty collection rather than null, so points can be appended right
        /// away.
        /// </summary>
        private PointCollection _points = new PointCollection();
        /// <summary>
        /// Stroke stays null until assigned; building a color-change action for this element reads
        /// it as a SolidColorBrush, so set one first.
        /// </summary>
        private Brush _stroke;
        private double _strokeThickness;

        public PencilElementViewModel()
        {
            ElementType = "Pencil";
        }

        public PointCollection Points
        {
            get
            {
                return _points;
            }

            set
            {
                SetProperty(ref _points, value);
            }
        }

        public Brush Stroke
        {
            get
            {
                return _stroke;
            }

            set
            {
                SetProperty(ref _stroke, value);
            }
        }

        public double StrokeThickness
        {
            get
            {
                return _strokeThickness;
            }

            set
            {
                SetProperty(ref _strokeThickness, value);
            }
        }
    }
}
