/*
 * A drag handle that resizes the annotation element in its DataContext. The edge it drags comes
 * from the thumb's own HorizontalAlignment and VerticalAlignment. For pencil strokes it changes
 * the bounds and rescales every point proportionally; for text elements it changes only the width,
 * within MinWidth and MaxWidth. Size, position and pencil points captured at DragStarted are
 * handed, together with the element, to an AnnotationActionResize when the drag completes.
 */
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Annotation;
using RenlaVik.ConX.Infrastructure.AnotationElementsViewModels;
using Microsoft.Practices.ServiceLocation;
using Prism.Regions;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace RenlaVik.ConX.Conversation.Utils.Thumbs
{
	public class ResizeThumb : Thumb
	{
		private AnotationCanvasViewModel _activeAnotationCanvas;
		private double _oldWidth;
		private double _oldHeight;
		private double _previousWidth;
		private double _previousHeight;
		private double _oldLeft;
		private double _oldTop;
		private bool   _wasResized;
		/// <summary>
		/// Holds the stroke's collection as it was at drag start. Resize assigns a new
		/// PointCollection, so this class does not modify the captured one.
		/// </summary>
		private PointCollection _oldPoints;

		public ResizeThumb()
		{
			DragDelta += new DragDeltaEventHandler(this.ResizeThumb_DragDelta);
			DragCompleted += OnDragCompleted;
			DragStarted += OnDragStarted;

			_activeAnotationCanvas = ServiceLocator.Current.GetInstance<INavigationAware>("AnotationCanvasViewModel") as AnotationCanvasViewModel;
		}

		private void OnDragStarted(object sender, DragStartedEventArgs e)
		{
			if (this.DataContext is AnnotationElementViewModel annotationElementViewModel)
			{
				_oldWidth = annotationElementViewModel.Width;
				_oldHeight = annotationElementViewModel.Height;
				_oldLeft = annotationElementViewModel.Left;
				_oldTop = annotationElementViewModel.Top;

				if (annotationElementViewModel is PencilElementViewModel pencilItem)
					_oldPoints = pencilItem.Points;
			}
		}

		private void OnDragCompleted(object sender, DragCompletedEventArgs e)
		{
			if (this.DataContext is AnnotationElementViewModel annotationElementViewModel)
				_activeAnotationCanvas.RunAction<AnnotationActionResize>(new AnnotationActionResize(annotationElementViewModel, 
			                                                                             new Point(_oldLeft, _oldTop),
			                                                                             _oldPoints,
			                                                                             _oldWidth, 
			                                                                             _oldHeight));
		}

		private void ResizeThumb_DragDelta(object sender, DragDeltaEventArgs e)
		{
			if (this.DataContext is PencilElementViewModel pencilItem)
			{
				// An axis is resized only when the stroke's extent along it exceeds half its
				// thickness. A flat horizontal stroke with MaxTop - MinTop = 0 and thickness 4
				// therefore keeps its height.
				if (pencilItem.MaxLeft - pencilItem.MinLeft > pencilItem.StrokeThickness/2)
				{
					_wasResized = true;
					_previousWidth = pencilItem.Width;

					switch (this.HorizontalAlignment)
					{
						// Dragging the left edge moves Left and shrinks Width by the same delta,
						// so the right edge stays fixed. For example, Width 100 with a change of
						// +30 gives Left + 30 and Width 70. A change that would make the width
						// zero or negative is ignored.
						case HorizontalAlignment.Left: if (pencilItem.Width - e.HorizontalChange > 0)
													   {
														   pencilItem.Left += e.HorizontalChange;
														   pencilItem.Width -= e.HorizontalChange;
													   }
													   break;
						case HorizontalAlignment.Right: if (pencilItem.Width + e.HorizontalChange > 0)
														{
															pencilItem.Width += e.HorizontalChange;
														}
														break;
					}
				}

				if (pencilItem.MaxTop - pencilItem.MinTop > pencilItem.StrokeThickness/2)
				{
					_wasResized = true;
					_previousHeight = pencilItem.Height;

					switch (this.VerticalAlignment)
					{
						case VerticalAlignment.Top: if (pencilItem.Height - e.VerticalChange > 0)
													{
														pencilItem.Top += e.VerticalChange;
														pencilItem.Height -= e.VerticalChange;
													}
													break;
						case VerticalAlignment.Bottom: if (pencilItem.Height + e.VerticalChange > 0)
													   {
														   pencilItem.Height += e.VerticalChange;
													   }
													   break;
					}
				}

				if (_wasResized)
				{
					// Points are rescaled only after Width and Height hold their new values,
					// because Resize reads both the new and the previous size.
					Resize(pencilItem);
				}

				e.Handled = true;
			}

			else if (this.DataContext is TextElementViewModel textControl)
			{
				switch (this.HorizontalAlignment)
				{
					case HorizontalAlignment.Right:
						// The width is clamped at both ends: Width 150, MinWidth 100 and a change
						// of -80 give 100 instead of 70.
						if ((e.HorizontalChange < 0) && (textControl.Width + e.HorizontalChange < textControl.MinWidth))
						{
							textControl.Width = textControl.MinWidth;
						}
						else if ((e.HorizontalChange > 0) && (e.HorizontalChange + textControl.Width > textControl.MaxWidth))
						{
							textControl.Width = textControl.MaxWidth;
						}
						else
						{
							textControl.Width += e.HorizontalChange;
						}

						break;

					case HorizontalAlignment.Left:
						// A leftward drag, which widens the element, is ignored while
						// LastChangedHeight is at most 1.8 times InitialHeight. For example,
						// InitialHeight 20 and LastChangedHeight 30 (limit 36) ignore it.
						// Otherwise the left edge moves as long as the width stays above MinWidth.
						if ((e.HorizontalChange < 0) && (textControl.LastChangedHeight <= textControl.InitialHeight * 1.8))
						{
						}
						else if ((textControl.Width - e.HorizontalChange) > textControl.MinWidth)
						{
							textControl.Left += e.HorizontalChange;
							textControl.Width -= e.HorizontalChange;
							textControl.ActualWidth -= e.HorizontalChange;
						}

						break;
				}
			}

			// The event is marked handled for every element type, not only the ones resized above.
			e.Handled = true;
		}

		/// <summary>
		/// Scales each point about the element origin by the new size over the previous size. With
		/// X 50, previous width 100 and new width 120, the ratio is 0.5, the delta is 20 * 0.5 =
		/// 10, and X becomes 60. A previous size of zero leaves that coordinate unchanged.
		/// </summary>
		private void Resize(PencilElementViewModel pencilItem)
		{
			PointCollection newPoints = new PointCollection(pencilItem.Points);

			for (int i = 0; i < pencilItem.Points.Count; i++)
			{
				Point point = pencilItem.Points[i];

				double oldPointWForR = _previousWidth != 0 ? point.X / _previousWidth : 0;

				double oldPointHForR = _previousHeight != 0 ? point.Y / _previousHeight : 0;

				double pointDeltaW =
					(pencilItem.Width - _previousWidth) * oldPointWForR;

				double pointDeltaH =
					(pencilItem.Height - _previousHeight) * oldPointHForR;

				var newPoint = new Point(point.X + pointDeltaW, point.Y + pointDeltaH);

				newPoints[i] = newPoint;
			}

			pencilItem.Points = newPoints;
		}
	}
}
