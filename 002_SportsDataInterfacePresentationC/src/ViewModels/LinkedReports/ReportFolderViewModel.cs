/*
 * Wraps a ReportFolder as a collapsible tree node whose children are the ReportViewModels callers
 * add to Reports, exposed as Items. Name reads from the model, IsCollapsed notifies only when it
 * changes, and NameEditor is null, so the folder offers no name editor.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Common.Interfaces;

namespace SportsDataInterface.Presentation.Common.ViewModels.LinkedReports
{
    public class ReportFolderViewModel : ProjectEntityViewModel<ReportFolder>, IFolder
    {
        public ViewModelCollection<ReportViewModel> Reports { get; } = new ViewModelCollection<ReportViewModel>();

        bool _isCollapsed = false;

        public ReportFolderViewModel(ReportFolder model) : base(model)
        {
        }

        public IEnumerable<IFolderItem> Items => Reports;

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
