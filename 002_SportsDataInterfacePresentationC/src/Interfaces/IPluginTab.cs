using System.Windows;
using System.Windows.Media;
using SportsDataInterface.Domain.Plugins;

namespace SportsDataInterface.Presentation.Common.Interfaces;

/// <summary>
/// Represents a plugin that wants to add a tab to the tab control within the main window.
/// </summary>
public interface IPluginTab : IPluginFeature
{
    /// <summary>
    /// The image displayed in the tab header.
    /// </summary>
    ImageSource Icon { get; }
    
    /// <summary>
    /// Gets the control, every instance of this interface should return the same
    /// </summary>
    FrameworkElement GetTabControl();
    
    /// <summary>
    /// The tile displayed in the tab
    /// </summary>
    string TabTitle { get; }
}
