using System.Windows;

namespace SportsDataInterface.Presentation.Common.Interaction;

/// <summary>
/// Only IsDragging has a setter, so ToolTip is read-only to callers.
/// </summary>
public interface IDraggable
{
    // This has to be implemented so that the data context can be kept in sync
    bool IsDragging { get; set; }
    string ToolTip { get; }
}
