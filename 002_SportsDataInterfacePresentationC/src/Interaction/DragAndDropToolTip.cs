/*
 * A popup that shows arbitrary content beside the mouse during a drag, placed relative to a host
 * element. Each call to Update moves it to the current pointer position and swaps in the new
 * content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace SportsDataInterface.Presentation.Common.Interaction
{
    public class DragAndDropToolTip : Popup
    {
        public DragAndDropToolTip(UIElement host)
        {
            this.PlacementTarget = host;
            // Turning off hit testing stops the popup under the cursor from taking mouse input.
            this.IsHitTestVisible = false;
            this.Placement = PlacementMode.Relative;
            this.AllowsTransparency = true;
        }

        public void Update(UIElement content, MouseEventArgs e)
        {
            var point = e.GetPosition(this.PlacementTarget);

            // The popup sits 5 pixels up and left of the pointer, so a point of (100, 40) gives
            // offsets of (95, 35).
            this.HorizontalOffset = point.X - 5;
            this.VerticalOffset = point.Y - 5;
            this.Child = content;
        }

    }

}
