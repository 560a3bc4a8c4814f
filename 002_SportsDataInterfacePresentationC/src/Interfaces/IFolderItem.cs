using System.Windows.Media;

namespace SportsDataInterface.Presentation.Common.Interfaces;

/// <summary>
/// Every member is read-only here, so consumers can only display these values.
/// </summary>
public interface IFolderItem
{
    // All items must provide a name
    string Name { get; }

    // The must support a selected state
    bool IsSelected { get; }

    // They must have a color
    Color Color { get; }
}
