using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.ReportServices
{
    /// <summary>
    /// What a report run is for: the report alone, or a page's link to it with that page's context
    /// data from the current request.
    /// </summary>
    public class ReportExecutionContext
    {
        private ReportExecutionContext(Report report, Page page, LinkedReport linkedReport, PageContextData pageContextData)
        {
            this.Report = report;
            this.Page = page;
            this.LinkedReport = linkedReport;
            this.PageContextData = pageContextData;
        }

        public Report Report { get; }
        public Page Page { get; }
        public LinkedReport LinkedReport { get; }
        public bool HasLinkedReport => this.LinkedReport != null;
        public PageContextData PageContextData { get; }
        public bool HasPageContextData => this.PageContextData != null;

        public static ReportExecutionContext FromReport(Report report) => new ReportExecutionContext(report, null, null, null);

        /// <summary>
        /// Null when the linked report id names no report of the open project. Page is the
        /// project page holding the link.
        /// </summary>
        public static ReportExecutionContext FromLinkedReport(LinkedReport linkedReport, PageContextData pageContextData)
        {
            var projectContainer = DependencyManager.Instance.ResolveInstance<IProjectManager>().ProjectContainer;
            var report = projectContainer.ReportFolders.SelectMany(x => x.Reports).FirstOrDefault(x => x.Id == linkedReport.ReportId);
            if (report == null)
                return null;

            var page = projectContainer.PageFolders.SelectMany(x => x.Pages).FirstOrDefault(x => x.LinkedReports.Contains(linkedReport));
            return new ReportExecutionContext(report, page, linkedReport, pageContextData);
        }

        /// <summary>
        /// The variables the page's service offers for the page's context in this category.
        /// </summary>
        public IEnumerable<LinkedReportVariable> GetLinkedReportVariables(string category)
        {
            return PageServiceManager.Instance.GetPageService(this.Page)?.GetLinkedReportVariables(this, category)
                ?? Enumerable.Empty<LinkedReportVariable>();
        }
    }
}
