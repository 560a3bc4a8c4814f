/*
 * Page service supplied by a plugin. It carries an id and name and its data service, lists the
 * page contexts it offers and matches a page number against a page to get context data. It also
 * provides linked report variables, variable evaluation and user element types.
 */
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Services;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.PageServices
{
    public interface IPageService
    {
        string Id { get; }

        string Name { get; }

        IDataService DataService { get; }

        IEnumerable<PageContextInfo> GetPageContexts();

        PageContextMatchResult GetPageContextData(Projects.Page page, string pageNumber);

        IEnumerable<LinkedReportVariable> GetLinkedReportVariables(ReportExecutionContext context, string category);

        IEnumerable<object> EvaluateVariable(string name);

        IEnumerable<UserElementTypeDef> GetUserElements();
    }
}
