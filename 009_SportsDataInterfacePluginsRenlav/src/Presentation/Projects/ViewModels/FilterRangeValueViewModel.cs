/*
 * Common base that lets FilterEditorViewModel hold any kind of range bound and build its summary
 * from Label.
 */
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels
{
    public abstract class FilterRangeValueViewModel : BaseViewModel
    {
        public abstract string Label { get; }
    }
}
