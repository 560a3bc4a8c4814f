using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace SportsDataInterface.Presentation.Common.Interaction
{
	/// <summary>
	/// Drag-and-drop behaviors for controls that manipulate a collection.
	/// </summary>
	public static class DragAndDrop
	{
		/// <summary>
		/// A drag starts only once the pointer moves at least this far from the press point on
		/// either axis. For example, a press at (10,10) and a move to (13,15) gives diffX 3 and
		/// diffY 5, so the drag starts.
		/// </summary>
		private const double StartDragMouseMoveThreshold = 5;

		#region Fields

		/// <summary>
		/// All drag state is static, so only one drag can be in progress at a time across all
		/// hosts.
		/// </summary>
		private static bool _beginning = true;
		private static Point _startPoint = new Point(0, 0);

		private static bool _started = false;
		private static Cursor _cursorSave = null;

		private static FrameworkElement _host = null;
		private static FrameworkElement _startItem = null;
		private static FrameworkElement _currentItem = null;
		private static DragAndDropLocation _location = DragAndDropLocation.Above;

		private static DragAndDropToolTip _toolTip = null;
		private static MouseEventArgs _lastMouseEvent = null;

		#endregion

		#region Private Functions

		private static void WaitForDragStart(FrameworkElement host, MouseButtonEventArgs e)
		{
			FrameworkElement startItem = GetElementAtMousePosition(host, e);
			// The drag is only armed when a draggable element under the pointer is hit. An
			// IgnoreHitTest element yields null here.
			if (startItem?.IsMouseOver == true)
			{
				_host = host;
				// These handlers stay attached until ReleaseMouse removes them, on mouse up or on
				// cancel.
				_host.MouseUp += Host_MouseUp;
				_host.MouseMove += Host_MouseMove;

				_startItem = startItem;
				_beginning = true;
				_startPoint = e.GetPosition(_host);
			}
		}

		private static void StartDragOperation()
		{
			_beginning = false;
			_started = true;

			_currentItem = null;
			// The cursor is hidden during the drag and restored from this value in
			// CompleteDragOperation.
			_cursorSave = _host.Cursor;

			// Capture keeps mouse move and mouse up events coming to the host while the pointer is
			// outside it.
			_host.CaptureMouse();
			_host.Cursor = Cursors.None;
			_host.PreviewKeyDown += Host_PreviewKeyDown;
			_host.PreviewKeyUp += Host_PreviewKeyUp;
			// Focus is needed so Escape and Ctrl reach the key handlers attached just above.
			_host.Focus();

			//During dragging, a draggable item is flagged as being dragged.
			IDraggable item = _startItem.DataContext as IDraggable;
			if (item != null)
			{
				item.IsDragging = true;
			}
		}

		private static void CompleteDragOperation(bool canceled)
		{
			// A cancel comes from Escape while the button is still down, so capture is released
			// here. A normal drop has already released it in Host_MouseUp.
			if (canceled)
			{
				ReleaseMouse();
			}

			ClearIndicator();
			ClearToolTip();

			//After dragging, a dragged item is not flagged as being dragged anymore.
			IDraggable item = _startItem?.DataContext as IDraggable;
			if (item != null)
			{
				item.IsDragging = false;
			}

			//Perform the Drop operation.
			if (!canceled)
			{
				// The operation is built before the fields are cleared. It uses the Ctrl state at
				// drop time and the location from the last indicator update.
				DragAndDropOperation operation = GetOperation();

				ICommand command = GetCommand(_host);
				if (command?.CanExecute(operation) == true)
				{
					command.Execute(operation);
				}
			}

			_started = false;
			_host.Cursor = _cursorSave;
			_host.PreviewKeyDown -= Host_PreviewKeyDown;
			_host.PreviewKeyUp -= Host_PreviewKeyUp;

			// With _host set to null, later mouse-up handling returns early until a new press arms
			// a drag.
			_host = null;
			_startItem = null;
			_currentItem = null;
		}

		//This function returns the item at the mouse position.
		//if a valid compatibleId is passed the funcion will return only an item
		//that has included it in its "AcceptsInto" attribute.
		private static FrameworkElement GetElementAtMousePosition(FrameworkElement host, MouseEventArgs e, string compatibleId = "")
		{
			// InputHitTest returns the deepest element hit, and FindTarget walks up the visual
			// tree from there.
			DependencyObject obj = host.InputHitTest(e.GetPosition(host)) as DependencyObject;
			return FindTarget(obj, compatibleId);
		}

		private static FrameworkElement FindTarget(DependencyObject obj, string compatibleId)
		{
			// Returns null at the first ancestor that is not a FrameworkElement.
			if (obj is FrameworkElement item)
			{
				// An IgnoreHitTest element ends the search, so nothing above it can be found.
				if (GetIgnoreHitTest(item))
				{
					return null;
				}

				if (GetIsDraggable(item))
				{
					// An empty compatibleId matches any draggable; this is how the start item is
					// found.
					if (String.IsNullOrEmpty(compatibleId) || GetId(item) == compatibleId)
					{
						return item;
					}
				}

				string list = GetAcceptsInto(item);
				if (!String.IsNullOrEmpty(list))
				{
					// The list is comma separated and trimmed, so "a, b" accepts "b".
					IEnumerable<string> ids = list.Split(',').Select(i => i.Trim());
					if (ids.Contains(compatibleId))
					{
						return item;
					}
				}

				DependencyObject parent = VisualTreeHelper.GetParent(item);
				if (parent != null)
				{
					return FindTarget(parent, compatibleId);
				}
			}

			return null;
		}

		//Build the drag & drop operation by identifying the move mode, etc.
		private static DragAndDropOperation GetOperation()
		{
			return new DragAndDropOperation(
				_startItem?.DataContext as IDraggable,
				_currentItem?.DataContext as IDraggable,
				GetMode(),
				_location);
		}

		//Returns the location of the current item depending on the position of the mouse.
		private static DragAndDropLocation GetLocation()
		{
			if (_lastMouseEvent == null)
			{
				return DragAndDropLocation.None;
			}

			Point currentPoint = _lastMouseEvent.GetPosition(_currentItem);
			string startId = GetId(_startItem);

			//SAME GROUP:
			string currentId = GetId(_currentItem);
			// Items in the same group split at half height. For a 40-high item, Y of 20 gives
			// Above and Y of 21 gives Below.
			if (currentId == startId)
			{
				//We are hovering an item either in the upper or lower half.
				return (currentPoint.Y <= (_currentItem.ActualHeight / 2)) ?
					DragAndDropLocation.Above : DragAndDropLocation.Below;
			}
			//DIFFERENT GROUP:
			else
			{
				//Identify the compatible classes of the item we are hovering.
				string list = GetAcceptsInto(_currentItem);
				if (!String.IsNullOrEmpty(list))
				{
					IEnumerable<string> ids = list.Split(',').Select(i => i.Trim());
					if (ids.Contains(startId))
					{
						//If the item we are hovering has the dragged item's class
						//wihtin its accepted classes, we are hovering over it to drop INTO IT.
						return DragAndDropLocation.Into;
					}
				}

				//If the item we are hovering can not be dropped into, there is no drop location.
				return DragAndDropLocation.None;
			}
		}

		//Returns the drag mode depending on the current state of the modifying keys.
		//CTRL = CONVERT.
		//NONE = MOVE.
		private static DragAndDropMode GetMode()
		{
			// The modifier state is read live, so the Ctrl key handlers refresh the indicator and
			// tooltip.
			return ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control) ?
				DragAndDropMode.Copy : DragAndDropMode.Move;
		}

		//Releases control's mouse resources and event listeners.
		private static void ReleaseMouse()
		{
			_beginning = false;
			_lastMouseEvent = null;

			if (_host != null)
			{
				_host.MouseMove -= Host_MouseMove;
				_host.MouseUp -= Host_MouseUp;
				if (_host.IsMouseCaptured)
				{
					_host.ReleaseMouseCapture();
				}
			}
		}

		//Positions and displays the graphical drop indicator.
		private static void UpdateIndicator()
		{
			if (_currentItem == null) { return; }

			_location = GetLocation();
			DragAndDropOperation operation = GetOperation();

			ICommand command = GetCommand(_host);
			// The indicator is only shown where the command would accept the drop.
			if (command?.CanExecute(operation) != true)
			{
				return;
			}

			AdornerLayer layer = AdornerLayer.GetAdornerLayer(_host);
			DragAndDropIndicator indicator = new DragAndDropIndicator(_host, _currentItem, operation);
			// A new adorner is added on each update, so callers must clear the previous one first.
			layer.Add(indicator);
		}

		//Removes the drag & drop indicator.
		private static void ClearIndicator()
		{
			AdornerLayer layer = AdornerLayer.GetAdornerLayer(_host);
			Adorner[] adorners = layer.GetAdorners(_host);
			// GetAdorners returns null when the host has no adorners.
			if (adorners == null) { return; }

			foreach (Adorner adorner in adorners)
			{
				if (adorner is DragAndDropIndicator)
				{
					layer.Remove(adorner);
				}
			}
		}

		//Updates and displays the tool tip.
		private static void UpdateToolTip()
		{
			if (_lastMouseEvent == null) { return; }

			if (_toolTip == null)
			{
				// The tooltip is created once per drag; ClearToolTip drops it so the next drag
				// builds a new one.
				_toolTip = new DragAndDropToolTip(_host);
			}

			ContentControl content = new ContentControl
			{
				Content = GetOperation(),
				ContentTemplate = GetToolTipTemplate(_startItem)
			};
			_toolTip.Update(content, _lastMouseEvent);
			_toolTip.IsOpen = true;
		}

		//Removes the tool tip.
		private static void ClearToolTip()
		{
			if (_toolTip != null)
			{
				_toolTip.IsOpen = false;
				_toolTip = null;
			}
		}

		//Updates the current drag & drop item.
		private static void UpdateCurrentItem()
		{
			if (_lastMouseEvent == null) { return; }

			// Clearing first keeps at most one indicator on the host.
			ClearIndicator();
			// Searching with the start item's Id limits targets to items in the same group or
			// containers that accept it.
			_currentItem = GetElementAtMousePosition(_host, _lastMouseEvent, GetId(_startItem));
			UpdateIndicator();
			UpdateToolTip();
		}

		// EVENT LISTENERS:

		private static void Host_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			switch (e.Key)
			{
				case Key.Escape: CompleteDragOperation(canceled: true); break;
				case Key.LeftCtrl:
				case Key.RightCtrl: UpdateCurrentItem(); break;
				default: return;
			}

			// Only keys acted on are marked handled; other keys pass through.
			e.Handled = true;
		}

		private static void Host_PreviewKeyUp(object sender, KeyEventArgs e)
		{
			switch (e.Key)
			{
				case Key.LeftCtrl:
				case Key.RightCtrl: UpdateCurrentItem(); break;
				default: return;
			}

			e.Handled = true;
		}

		private static void Host_MouseUp(object sender, MouseButtonEventArgs e)
		{
			//If the mouse is released too early, mouse capture releases.
			ReleaseMouse();
			if (_host == null) { return; }

			//If the drag operation was already started, the mouse release completes it.
			if (_started)
			{
				e.Handled = true;
				CompleteDragOperation(canceled: false);
			}
		}

		private static void Host_MouseMove(object sender, MouseEventArgs e)
		{
			// Stored so that Ctrl presses can recompute the target without a new mouse move.
			_lastMouseEvent = e;

			if (_started)
			{
				e.Handled = true;
				UpdateCurrentItem();
			}
			else if (_beginning)
			{
				Point endPoint = e.GetPosition(_host);
				double diffX = Math.Abs(_startPoint.X - endPoint.X);
				double diffY = Math.Abs(_startPoint.Y - endPoint.Y);
				if (diffX >= StartDragMouseMoveThreshold || diffY >= StartDragMouseMoveThreshold)
				{
					e.Handled = true;
					StartDragOperation();
				}
			}
		}

		private static void Host_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			// Only the left button arms a drag.
			if (e.LeftButton == MouseButtonState.Pressed &&
				sender is FrameworkElement obj)
			{
				WaitForDragStart(obj, e);
			}
		}

		#endregion

		#region Attached Properties

		public static readonly DependencyProperty IsHostProperty =
			DependencyProperty.RegisterAttached("IsHost", typeof(bool), typeof(DragAndDrop),
				new PropertyMetadata(false, IsHostChanged));

		public static bool GetIsHost(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsHostProperty);
		}

		public static void SetIsHost(DependencyObject obj, bool value)
		{
			obj.SetValue(IsHostProperty, value);
		}

		private static void IsHostChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is FrameworkElement control)
			{
				control.PreviewMouseDown += Host_PreviewMouseDown;
			}
		}

		public static readonly DependencyProperty IsDraggableProperty =
			DependencyProperty.RegisterAttached("IsDraggable", typeof(bool), typeof(DragAndDrop),
				new PropertyMetadata(false));

		public static bool GetIsDraggable(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsDraggableProperty);
		}

		public static void SetIsDraggable(DependencyObject obj, bool value)
		{
			obj.SetValue(IsDraggableProperty, value);
		}

		public static readonly DependencyProperty CommandProperty =
			DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(DragAndDrop),
				new PropertyMetadata(null));

		public static ICommand GetCommand(DependencyObject obj)
		{
			return (ICommand)obj.GetValue(CommandProperty);
		}

		public static void SetCommand(DependencyObject obj, ICommand value)
		{
			obj.SetValue(CommandProperty, value);
		}

		public static readonly DependencyProperty IdProperty =
			DependencyProperty.RegisterAttached("Id", typeof(string), typeof(DragAndDrop),
				new PropertyMetadata(""));

		public static string GetId(DependencyObject obj)
		{
			return (string)obj.GetValue(IdProperty);
		}

		public static void SetId(DependencyObject obj, string value)
		{
			obj.SetValue(IdProperty, value);
		}

		/// <summary>
		/// A comma-separated list of Ids whose items may be dropped into this element.
		/// </summary>
		public static readonly DependencyProperty AcceptsIntoProperty =
			DependencyProperty.RegisterAttached("AcceptsInto", typeof(string), typeof(DragAndDrop),
				new PropertyMetadata(""));

		public static string GetAcceptsInto(DependencyObject obj)
		{
			return (string)obj.GetValue(AcceptsIntoProperty);
		}

		public static void SetAcceptsInto (DependencyObject obj, string value)
		{
			obj.SetValue(AcceptsIntoProperty, value);
		}

		public static readonly DependencyProperty IgnoreHitTestProperty =
			DependencyProperty.RegisterAttached("IgnoreHitTest", typeof(bool), typeof(DragAndDrop),
				new PropertyMetadata(false));

		public static bool GetIgnoreHitTest(DependencyObject obj)
		{
			return (bool)obj.GetValue(IgnoreHitTestProperty);
		}

		public static void SetIgnoreHitTest(DependencyObject obj, bool value)
		{
			obj.SetValue(IgnoreHitTestProperty, value);
		}

		public static readonly DependencyProperty ToolTipTemplateProperty =
			DependencyProperty.RegisterAttached("ToolTipTemplate", typeof(DataTemplate), typeof(DragAndDrop),
				new PropertyMetadata(null));

		public static DataTemplate GetToolTipTemplate(DependencyObject obj)
		{
			return (DataTemplate)obj.GetValue(ToolTipTemplateProperty);
		}

		public static void SetToolTipTemplate(DependencyObject obj, DataTemplate value)
		{
			obj.SetValue(ToolTipTemplateProperty, value);
		}

		#endregion
	}

	public enum DragAndDropMode
	{
		Move,
		Copy
	}

	public enum DragAndDropLocation
	{
		Above,
		Below,
		Into,
		/// <summary>
		/// None comes last, so Above, Below and Into keep values 0 to 2.
		/// </summary>
		None
	}
}
