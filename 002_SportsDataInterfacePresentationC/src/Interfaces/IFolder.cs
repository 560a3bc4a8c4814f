using System.Collections.Generic;

namespace SportsDataInterface.Presentation.Common.Interfaces;

/// <summary>
/// Name has no setter, so renaming goes through NameEditor, not through this interface.
/// </summary>
public interface IFolder
{
    // We need to be able to get the collection
    IEnumerable<IFolderItem> Items { get; }

    // In order for the name editor to show it has a name
    string Name { get; }

    // It must support collapsing for UI reasons
    bool IsCollapsed { get; set; }

    // We need to have an editor to name items
    IFolderEditor NameEditor { get; }
}
