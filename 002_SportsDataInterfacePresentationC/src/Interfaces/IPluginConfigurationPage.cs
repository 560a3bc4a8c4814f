using SportsDataInterface.Domain.Plugins;

namespace SportsDataInterface.Presentation.Common.Interfaces;

/// <summary>
/// Represents a plugin that wants to add a tab to the configuration screen.
/// </summary>
public interface IPluginConfigurationPage : IPluginFeature
{
    /// <summary>
    /// The control that is rendered as content for the tab
    /// </summary>
    object Control { get; }
}
