/*
 * Wraps a Report as a folder item whose Name reads from the model and whose IsSelected is always
 * false.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Common.Interfaces;

namespace SportsDataInterface.Presentation.Common.ViewModels.LinkedReports
{
    public class ReportViewModel : ProjectEntityViewModel<Report>, IFolderItem
    {
        public ReportViewModel(Report report) : base(report)
        {
        }

        public string Name => Model.Name;

        public bool IsSelected => false;
    }
}
