using System.Windows;
using SportsDataInterface.Domain.Plugins;

namespace SportsDataInterface.Presentation.Common.Interfaces;

/// <summary>
/// Unlike IPluginTab, this exposes no title or icon, only the control.
/// </summary>
public interface IPluginStandaloneControl : IPluginFeature
{
    /// <summary>
    /// Gets the control, every instance of this interface should return the same
    /// </summary>
    FrameworkElement GetControlContent();
}
