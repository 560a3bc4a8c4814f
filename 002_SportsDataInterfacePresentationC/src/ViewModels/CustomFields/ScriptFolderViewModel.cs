/*
 * Wraps a ScriptFolder as a collapsible tree node whose children are the ScriptViewModels callers
 * add to Scripts, exposed as Items. Name reads from the model, IsCollapsed notifies only when it
 * changes, and NameEditor is null, so the folder offers no name editor.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Common.Interfaces;

namespace SportsDataInterface.Presentation.Common.ViewModels.CustomFields
{
    public class ScriptFolderViewModel : ProjectEntityViewModel<ScriptFolder>, IFolder
    {
        public ViewModelCollection<ScriptViewModel> Scripts { get; } = new ViewModelCollection<ScriptViewModel>();

        bool _isCollapsed = false;

        public ScriptFolderViewModel(ScriptFolder model) : base(model)
        {
        }

        public IEnumerable<IFolderItem> Items => Scripts;

        public string Name => Model.Name;

        public bool IsCollapsed
        {
            get => _isCollapsed;
            set
            {
                if (_isCollapsed != value)
                {
                    _isCollapsed = value;
                    NotifyPropertyChanged(nameof(IsCollapsed));
                }
            }
        }

        public IFolderEditor NameEditor => null;
    }
}
