using System;

namespace SportsDataInterface.Presentation.Common.Interfaces;

/// <summary>
/// Interface representing the application's MainWindow form
/// </summary>
public interface IMainWindow
{
    /// <summary>
    /// This is a plain Action with no arguments, so handlers must read AreLiveInsertsHotkeysReady
    /// again to learn the new state.
    /// </summary>
    event Action LiveInsertsHotkeysReadyChanged;
    
    /// <value>
    /// Indicates whether or not the LiveInsertPanel's Accept and Discard hotkeys can be utilized.
    /// </value>
    bool AreLiveInsertsHotkeysReady { get; }

    /// <summary>
    /// Selects a specific tab by its title
    /// </summary>
    /// <param name="header">The title of the tab to select</param>
    void SelectTab(string header);

    /// <summary>
    /// Opens a new window for the LiveInsert panel
    /// </summary>
    void PopoutLiveInserts();

    /// <value>
    /// Indicates whether or not the LiveInsert panel is in a separate window from the main one
    /// </value>
    bool LiveInsertsPoppedOut { get; }
}
