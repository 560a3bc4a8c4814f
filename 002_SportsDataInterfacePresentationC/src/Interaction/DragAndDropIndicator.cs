/*
 * Draws a drop marker over the host for the item under the pointer, in the adorner layer. For
 * Above or Below it draws an orange line along the target's top or bottom edge, with an arrowhead
 * at each end pointing inward. For Into it outlines the whole target, and for None it draws
 * nothing. The target's bounds are its origin translated into the host's coordinates plus its
 * render size.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace SportsDataInterface.Presentation.Common.Interaction
{
	public class DragAndDropIndicator : Adorner
	{
		private readonly Color Color = Colors.Orange;
		private const double LineThickness = 2.0;
		private const double ArrowWidth = 6.0;
		private const double ArrowHeight = 12.0;

		public DragAndDropIndicator(UIElement host, FrameworkElement targetElement, DragAndDropOperation operation)
			:base(host)
		{
			// Without clipping, the arrowheads and lines can extend past the host's bounds. With
			// hit testing off, the marker never catches the mouse itself.
			this.IsClipEnabled = false;
			this.IsHitTestVisible = false;
			this.TargetElement = targetElement;
			this.Operation = operation;
		}

		public FrameworkElement TargetElement { get; }
		public DragAndDropOperation Operation { get; }

		protected override void OnRender(DrawingContext dc)
		{
			Rect renderRect = new Rect(
				TargetElement.TranslatePoint(new Point(0, 0), AdornedElement),
				TargetElement.RenderSize);

			SolidColorBrush arrowBrush = new SolidColorBrush(Color);
			Pen linePen = new Pen(new SolidColorBrush(Color), LineThickness);

			switch (Operation.Location)
			{
				case DragAndDropLocation.Above:
					dc.DrawLine(linePen, renderRect.TopLeft,renderRect.TopRight);
					dc.DrawGeometry(arrowBrush, null, GetArrow(renderRect.TopLeft, flip: false));
					dc.DrawGeometry(arrowBrush, null, GetArrow(renderRect.TopRight, flip: true));
					break;
				case DragAndDropLocation.Below:
					dc.DrawLine(linePen, renderRect.BottomLeft, renderRect.BottomRight);
					dc.DrawGeometry(arrowBrush, null, GetArrow(renderRect.BottomLeft, flip: false));
					dc.DrawGeometry(arrowBrush, null, GetArrow(renderRect.BottomRight, flip: true));
					break;
				case DragAndDropLocation.Into:
					dc.DrawRectangle(null, linePen, renderRect);
					break;
			}
		}

		/// <summary>
		/// Builds a closed triangle whose base is on the point. For example, offset (0,10) without
		/// flip gives (0,4), (6,10) and (0,16), which points right. With flip the X of the middle
		/// point becomes -6, so the triangle points left, inward from a right-hand corner.
		/// </summary>
		private PathGeometry GetArrow(Point offset, bool flip)
		{
			double f = flip ? -1 : 1;
			Point p1 = new Point(offset.X, offset.Y - ArrowWidth);
			Point p2 = new Point(offset.X + ArrowWidth * f, offset.Y);
			Point p3 = new Point(offset.X, offset.Y + ArrowWidth);

			var lines = new LineSegment[]
			{
					 new LineSegment(p2,isStroked: true),
					 new LineSegment(p3,isStroked: true),
			};

			return new PathGeometry(new PathFigure[]
			{
				 new PathFigure(p1, lines, closed: true),
			});
		}
	}
}
