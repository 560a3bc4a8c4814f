/*
 * Wraps a Script as a folder item whose Name reads from the model and whose IsSelected is always
 * false.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Common.Interfaces;

namespace SportsDataInterface.Presentation.Common.ViewModels.CustomFields
{
    public class ScriptViewModel : ProjectEntityViewModel<Script>, IFolderItem
    {
        public ScriptViewModel(Script script) : base(script)
        {
        }

        public string Name => Model.Name;

        public bool IsSelected => false;
    }
}
