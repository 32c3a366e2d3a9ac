/*
 * A drag handle that moves the annotation element in its DataContext. It updates Left and Top on
 * every drag delta and, when the drag ends, submits the whole move as a single
 * AnnotationActionMove through the canvas view model. The start position is captured at
 * DragStarted and the end position is read at DragCompleted, so the action spans the entire drag
 * rather than each delta.
 */
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Annotation;
using RenlaVik.ConX.Infrastructure.AnotationElementsViewModels;
using Microsoft.Practices.ServiceLocation;
using Prism.Regions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace RenlaVik.ConX.Conversation.Utils.Thumbs
{
	public class MoveThumb : Thumb
	{
		AnotationCanvasViewModel _activeAnotationCanvas;
		Point _oldPoint;

		public MoveThumb()
		{
			DragDelta += new DragDeltaEventHandler(this.MoveThumb_DragDelta);
			DragCompleted += OnDragCompleted;
			DragStarted += OnDragStarted;

			// The canvas view model is resolved once, when the thumb is constructed, and is used
			// for every later drag.
			_activeAnotationCanvas = ServiceLocator.Current.GetInstance<INavigationAware>("AnotationCanvasViewModel") as AnotationCanvasViewModel;
		}

		private void OnDragStarted(object sender, DragStartedEventArgs e)
		{
			if (this.DataContext is AnnotationElementViewModel annotationElementViewModel)
			{
				_oldPoint = new Point(annotationElementViewModel.Left, annotationElementViewModel.Top);
			}
		}

		private void OnDragCompleted(object sender, DragCompletedEventArgs e)
		{
			if (this.DataContext is AnnotationElementViewModel annotationElementViewModel)
			{
				// A press and release with no movement records no action.
				if (e.HorizontalChange != 0 ||
					e.VerticalChange != 0)
					_activeAnotationCanvas.RunAction<AnnotationActionMove>(new AnnotationActionMove(this.DataContext as AnnotationElementViewModel,
																				  _oldPoint,
																				  new Point(annotationElementViewModel.Left, annotationElementViewModel.Top)));


			}
		}

		private void MoveThumb_DragDelta(object sender, DragDeltaEventArgs e)
		{
			if (this.DataContext is AnnotationElementViewModel annotationElementViewModel)
			{
				annotationElementViewModel.Left += e.HorizontalChange;
				annotationElementViewModel.Top += e.VerticalChange;
			}
		}
	}
}
