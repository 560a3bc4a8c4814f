/*
 * Lists the filters available for an execution context and starts filter editing, optionally for
 * the named filter.
 */
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;
using SportsDataInterface.Domain.ReportServices;
using System.Collections.Generic;

namespace SportsDataInterface.Plugins.RenlavanReports.Services
{
    public interface IFilterEditorService
    {
        IEnumerable<Filter> GetAvailableFilters(ReportExecutionContext context);
        void EditFilters(ReportExecutionContext context, string name = "");
    }
}
