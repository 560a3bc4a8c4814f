using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using SportsDataInterface.Domain.Extensions;

namespace SportsDataInterface.Presentation.Common.Interaction;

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
