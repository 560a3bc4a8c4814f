using System;
using System.ComponentModel;

namespace SportsDataInterface.Presentation.Common.Interfaces;

/// <summary>
/// Being INotifyPropertyChanged lets views bind to IsEditing and IsValid, which have no setters
/// here.
/// </summary>
public interface IFolderEditor : INotifyPropertyChanged
{
    // Indicate the user wants to edit this date
    void BeginEdit();

    // Save these changes
    void SaveEdit();

    // Cancel these changes
    void CancelEdit();

    // Indicates the editor is active.
    bool IsEditing { get; }

    // Indicate if the text is in a valid state.
    bool IsValid { get; }

    // This event is fired when the editor is done with changes.
    event EventHandler Updated;

    // This event indicates the editing state has changed.
    event EventHandler Editing;
}
