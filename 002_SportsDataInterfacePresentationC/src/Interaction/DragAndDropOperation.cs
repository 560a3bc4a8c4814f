/*
 * Immutable record of one drag-and-drop action: its source and destination draggables, its mode
 * and its drop location. All are set in the constructor and exposed as get-only properties.
 */
namespace SportsDataInterface.Presentation.Common.Interaction
{
    public class DragAndDropOperation
    {
        public DragAndDropOperation(IDraggable source, IDraggable destination, DragAndDropMode mode, DragAndDropLocation location)
        {
            this.Source = source;
            this.Destination = destination;
            this.Mode = mode;
            this.Location = location;
        }

        public IDraggable Source { get; }

        public IDraggable Destination { get; }

        public DragAndDropMode Mode { get; }

        public DragAndDropLocation Location { get; }
    }
}
