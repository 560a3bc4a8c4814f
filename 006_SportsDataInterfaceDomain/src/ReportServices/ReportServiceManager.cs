using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.ReportServices
{
    /// <summary>
    /// Process-wide registry of report services. Runs go through here, so the last result of each
    /// report (by Id) is kept for pages and views that do not run it themselves.
    /// </summary>
    public class ReportServiceManager
    {
        private static ReportServiceManager _instance;
        private readonly List<IReportService> _reportServices = new List<IReportService>();
        private readonly Dictionary<string, ReportResult> _reportResults = new Dictionary<string, ReportResult>();
        private readonly object _lock = new object();

        private ReportServiceManager() { }

        public static ReportServiceManager Instance => _instance ?? (_instance = new ReportServiceManager());

        public IEnumerable<IReportService> ReportServices => _reportServices;

        public event EventHandler ReportExecutionStarted;
        public event EventHandler ReportExecutionCompleted;

        public void AddReportService(IReportService reportService) => _reportServices.Add(reportService);

        public IReportService GetReportService(string serviceId) => _reportServices.FirstOrDefault(x => x.Id == serviceId);

        public IReportService GetReportService(Report report) => report == null ? null : GetReportService(report.ServiceId);

        /// <summary>
        /// Null when the report's service is not registered, in which case no event is raised.
        /// Otherwise the service's result, which may be null, replaces the stored one.
        /// </summary>
        public async Task<ReportResult> RunReportAsync(ReportExecutionContext context)
        {
            var service = GetReportService(context?.Report);
            if (service == null)
                return null;

            ReportExecutionStarted?.Invoke(this, EventArgs.Empty);
            ReportResult result = null;
            try
            {
                result = await service.RunReportAsync(context);
                lock (_lock)
                    _reportResults[context.Report.Id] = result;
            }
            finally
            {
                ReportExecutionCompleted?.Invoke(this, EventArgs.Empty);
            }

            return result;
        }

        public ReportResult GetReportResult(Report report)
        {
            lock (_lock)
                return report != null && _reportResults.TryGetValue(report.Id, out ReportResult result) ? result : null;
        }

        /// <summary>
        /// Null when the report's service is not registered.
        /// </summary>
        public async Task<ReportValidationResult> ValidateReportAsync(Report report)
        {
            var service = GetReportService(report);
            return service == null ? null : await service.ValidateReportAsync(report);
        }

        /// <summary>
        /// An unsorted column is added last with ascending order, an ascending one (1) turns
        /// descending (2), and a descending one is removed. The report then runs again.
        /// </summary>
        public async Task ToggleReportColumnSort(Report report, ReportColumn column)
        {
            var sorting = report.Properties.Get("ColumnSorting", new ReportColumnSorting());
            var sort = sorting.FirstOrDefault(x => x.Id == column.Id);

            if (sort == null)
                sorting.Add(new ReportColumnSort { Id = column.Id, Name = column.Name, SortDirection = 1 });
            else if (sort.SortDirection == 1)
                sort.SortDirection = 2;
            else
                sorting.Remove(sort);

            report.Properties.Set("ColumnSorting", sorting);
            await RunReportAsync(ReportExecutionContext.FromReport(report));
        }

        /// <summary>
        /// Removes every column sort and runs the report again.
        /// </summary>
        public async Task ClearColumnSorting(Report report)
        {
            report.Properties.Set("ColumnSorting", new ReportColumnSorting());
            await RunReportAsync(ReportExecutionContext.FromReport(report));
        }
    }
}
