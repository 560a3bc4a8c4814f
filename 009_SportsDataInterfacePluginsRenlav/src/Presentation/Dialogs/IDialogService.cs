/*
 * Opens a dialog for editing filters, given the editor service, the execution context, the presets
 * and the name of the filter to select, and returns a bool.
 */
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;
using SportsDataInterface.Plugins.RenlavanReports.Services;
using SportsDataInterface.Domain.ReportServices;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Dialogs
{
    public interface IDialogService
    {
        bool EditFilters(IFilterEditorService filterEditorService, ReportExecutionContext context,
            FilterPresets filterPresets, string selectedFilterName);
    }
}
