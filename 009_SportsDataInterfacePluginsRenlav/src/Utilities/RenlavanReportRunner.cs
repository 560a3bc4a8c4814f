/*
 * Runs a Renlavan report for one registered service and turns the response into rows of strings.
 * Each overload builds ReportFilter values from season, game and opponent arguments and funnels
 * into the filters-and-sort overload. That overload fills ReportParameters, creates a repository
 * with the service's authorization key, logs the request, fetches it and maps columns through the
 * service's ColumnMapper. The MLB and NBA runner holders each cache one instance, so a game-ids
 * key set on it is seen by every later caller of that instance.
 */
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Entities.RenlavanReports;
using SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Infrastructure.RenlavanReports;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanReports.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SportsDataInterface.Plugins.RenlavanReports.Utilities
{
    public class RenlavanReportRunner
    {
        /// <summary>
        /// Key used by both the excluded-game and the included-game filters; it is "gameIds" unless
        /// SetGameIdsFilterName replaced it, and a change holds for all later runs on this runner.
        /// </summary>
        private string _gameIdsFilterName = "gameIds";

        private string _serviceId;

        public RenlavanReportRunner(string serviceId)
        {
            _serviceId = serviceId;
        }

        // Service is null when the registered service is not a RenlavanReportService. It is
        // looked up on each read, so a runner made before the plugin's Load still finds it.
        public RenlavanReportService Service => ReportServiceManager.Instance.GetReportService(_serviceId) as RenlavanReportService;

        public void SetGameIdsFilterName(string name) => _gameIdsFilterName = name;

        /// <summary>
        /// A single season with no operator set: season 2023 becomes Key "seasons" with Values
        /// ["2023"], and no other filter is sent.
        /// </summary>
        public async Task<RenlavanReportRunnerResult> RunAsync(string reportId, int season)
        {
            ReportFilter seasonFilter = new ReportFilter { Key = "seasons" };
            seasonFilter.Values.Add(season.ToString());

            return await RunAsync(reportId, new ReportFilter[] { seasonFilter });
        }

        public async Task<RenlavanReportRunnerResult> RunAsync(string reportId, int season, string excludedGameId, string opponentIds = "")
        {
            var filters = new List<ReportFilter>();

            ReportFilter seasonFilter = new ReportFilter { Key = "seasons" };
            seasonFilter.Values.Add(season.ToString());
            filters.Add(seasonFilter);

            // A null or empty id adds no exclusion; otherwise that game is excluded with operator
            // "neq".
            if (!string.IsNullOrEmpty(excludedGameId))
            {
                ReportFilter gameExcludeFilter = new ReportFilter { Key = _gameIdsFilterName, Operator = "neq" };
                gameExcludeFilter.Values.Add(excludedGameId);
                filters.Add(gameExcludeFilter);
            }

            if (!string.IsNullOrEmpty(opponentIds))
            {
                // opponentIds is comma-separated: "12,,34," splits into "12", "", "34", "", and
                // the empty pieces are skipped, giving ["12","34"]. Spaces are not trimmed, and if
                // nothing remains, as for ",,", no opponent filter is added.
                var ids = opponentIds.Split(new char[] { ',' });

                ReportFilter opponentIdFilter = new ReportFilter { Key = "opponentIds" };
                foreach (var id in ids)
                {
                    if (string.IsNullOrEmpty(id))
                    {
                        continue;
                    }

                    opponentIdFilter.Values.Add(id);
                }
                if (opponentIdFilter.Values.Count > 0)
                {
                    filters.Add(opponentIdFilter);
                }
            }

            return await RunAsync(reportId, filters);
        }

        public async Task<RenlavanReportRunnerResult> RunAsync(string reportId, int season, string[] includedGameIds)
        {
            var filters = new List<ReportFilter>();

            ReportFilter seasonFilter = new ReportFilter { Key = "seasons" };
            seasonFilter.Values.Add(season.ToString());
            filters.Add(seasonFilter);

            // A null or empty array adds no game filter, so the run covers the whole season;
            // otherwise every id is matched with operator "eq".
            if (includedGameIds != null && includedGameIds.Length > 0)
            {
                ReportFilter gameExcludeFilter = new ReportFilter { Key = _gameIdsFilterName, Operator = "eq" };
                gameExcludeFilter.Values.AddRange(includedGameIds);
                filters.Add(gameExcludeFilter);
            }

            return await RunAsync(reportId, filters);
        }

        public async Task<RenlavanReportRunnerResult> RunAsync(string reportId, int seasonStart, int seasonEnd, string excludedGameId)
        {
            var filters = new List<ReportFilter>();

            // Start comes before end, so 2019 and 2023 give Values ["2019","2023"] under operator
            // "between".
            ReportFilter seasonFilter = new ReportFilter { Key = "seasons", Operator = "between" };
            seasonFilter.Values.Add(seasonStart.ToString());
            seasonFilter.Values.Add(seasonEnd.ToString());
            filters.Add(seasonFilter);

            if (!string.IsNullOrEmpty(excludedGameId))
            {
                ReportFilter gameExcludeFilter = new ReportFilter { Key = _gameIdsFilterName, Operator = "neq" };
                gameExcludeFilter.Values.Add(excludedGameId);
                filters.Add(gameExcludeFilter);
            }

            return await RunAsync(reportId, filters);
        }

        public async Task<RenlavanReportRunnerResult> RunAsync(string reportId, IEnumerable<ReportFilter> filters)
        {
            return await RunAsync(reportId, filters, Enumerable.Empty<ReportSortBy>());
        }

        public async Task<RenlavanReportRunnerResult> RunAsync(string reportId, IEnumerable<ReportFilter> filters, IEnumerable<ReportSortBy> sortBy)
        {
            // Limit is fixed at 4000, and none of the overloads change it.
            var parameters = new ReportParameters { Limit = 4000 };
            parameters.Filters.AddRange(filters);
            parameters.SortBy.AddRange(sortBy);

            // Empty filter and sort lists are replaced with null, like ResultFilters, so the
            // request and the logged JSON carry null instead of an empty list.
            if (parameters.Filters.Count == 0)
            {
                parameters.Filters = null;
            }
            if (parameters.SortBy.Count == 0)
            {
                parameters.SortBy = null;
            }
            parameters.ResultFilters = null;

            // Service is read here, outside the try block. If no RenlavanReportService is
            // registered under this Id, the null access throws to the caller instead of being
            // logged and turned into a null result.
            var repository = new RenlavanReportsRepository(Service.SettingsManager.AuthorizationKey);

            LogManager.Instance.LogMessage("sr.360", "Report", "Running report: " + reportId);
            // The parameters are logged before the request, so they appear in the log even when
            // the request fails.
            LogManager.Instance.LogMessage("sr.360", "Report Parameters", LogMessageFormat.Json, Newtonsoft.Json.JsonConvert.SerializeObject(parameters));

            try
            {
                var response = await repository.GetReportAsync(reportId, parameters);

                var columns = new List<ReportColumn>();
                var rows = new List<ReportRow>();

                int columnIndex = 0;
                // Columns are indexed from 0 in response order, the same order used for the cells
                // of each row below; the result class reads cells by that position.
                foreach (var column in response.Columns)
                {
                    var mapping = Service.ColumnMapper.GetMapping(column);
                    columns.Add(new ReportColumn(columnIndex++, column.Id, mapping.TokenName, false, false, 0));
                }

                int rowIndex = 0;
                foreach (var row in response.Data)
                {
                    var cells = new List<ReportCell>();

                    columnIndex = 0;
                    foreach (var data in row)
                    {
                        // A null data item becomes a cell with a null Value; every other item is
                        // stored as its ToString text.
                        cells.Add(new ReportCell(columnIndex++, rowIndex, data?.ToString()));
                    }
                    rows.Add(new ReportRow(rowIndex++, cells));
                }

                return new RenlavanReportRunnerResult(this, new ReportResult(null, columns, rows));
            }
            catch (Exception ex)
            {
                // Any failure inside the try, whether from the request or from the mapping, is
                // logged by its message only, and the method returns null, so callers must check
                // for null.
                LogManager.Instance.LogError("sr.360", "Report", "Error running report: " + ex.Message);
            }

            return null;
        }
    }
}
