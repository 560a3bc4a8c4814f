/*
 * Turns stored report settings into a request to the reports API and turns the reply into a
 * ReportResult of columns, rows and cells. RunReportAsync reads the report's id, limit, column
 * sorting and filter presets, builds filters through GetFilters and sorting through GetSortBy.
 * GetFilters expands each preset's values through GetFilterValues, EvaluateVariable and
 * GetFilterValue. ValidateReportAsync fetches the report metadata and asks the subclass's
 * ColumnMapper whether its columns can be used. Subclasses supply the filter editor, tokenizer,
 * column mapper and roster name; the roster name decides where players and teams are looked up
 * when their ids become filter values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Domain.UserElements;
using SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Entities.RenlavanReports;
using SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Entities.RenlavanReports.Responses;
using SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Infrastructure.RenlavanReports;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Mapping;
using TVGraphics.Tokens;

namespace SportsDataInterface.Plugins.RenlavanReports.Services
{
    /// <summary>
    /// The authorization key is read from SettingsManager at the start of each API call rather than
    /// stored, and each call builds its own repository with it.
    /// </summary>
    public abstract class RenlavanReportService : ReportService
    {
        /// <summary>
        /// EditLinkedReport opens the filter editor through this service.
        /// </summary>
        public abstract IFilterEditorService FilterEditorService { get; }

        public abstract override Tokenizer GetTokenizer(ReportResult reportResult, Page page, IEnumerable<object> contextEntities, int index);

        /// <summary>
        /// RunReportAsync uses this to map each response column to a token name, and
        /// GetValidationResult uses it to decide whether a report's columns are usable.
        /// </summary>
        public abstract ColumnMapper ColumnMapper { get; }

        /// <summary>
        /// GetFilterValue looks up players and teams in the roster with this name.
        /// </summary>
        public abstract string RosterName { get; }

        public IRenlavanReportsSettingsManager SettingsManager { get; }

        public RenlavanReportService(IRenlavanReportsSettingsManager settingsManager)
        {
            SettingsManager = settingsManager;
        }

        /// <summary>
        /// Passes an empty string as the selected filter name.
        /// </summary>
        public override void EditLinkedReport(ReportExecutionContext context)
        {
            FilterEditorService.EditFilters(context, "");
        }

        /// <summary>
        /// Does not throw for API failures: any exception from the metadata call becomes an invalid
        /// result that carries the exception message.
        /// </summary>
        public override async Task<ReportValidationResult> ValidateReportAsync(SportsDataInterface.Domain.Projects.Report report)
        {
            // A report without a ReportId property sends an empty id to the API.
            string reportId = report.Properties.Get<string>("ReportId", string.Empty);
            LogManager.Instance.LogMessage("sr.360", "Report", $"Validating report: {reportId}");

            RenlavanReportsRepository repository = new RenlavanReportsRepository(SettingsManager.AuthorizationKey);
            try
            {
                Metadata response = await repository.GetMetadataAsync(reportId);
                LogManager.Instance.LogMessage("sr.360", "Report Validation", LogMessageFormat.Json, JsonConvert.SerializeObject(response));

                return GetValidationResult(response);
            }
            catch (Exception ex)
            {
                LogManager.Instance.LogError("sr.360", "Report", $"Error validating report: {ex.Message}");
                return new ReportValidationResult(false, ex.Message);
            }
        }

        /// <summary>
        /// Returns null, not an exception, when the API call or building the result fails, so
        /// callers must check for null. Errors while building filters or sorting are caught earlier
        /// and only drop those parts of the request.
        /// </summary>
        public override async Task<ReportResult> RunReportAsync(ReportExecutionContext context)
        {
            // Prepare the parameters for use with the renlavan reports API.
            ReportParameters parameters = new ReportParameters();
            string reportId = context.Report.Properties.Get<string>("ReportId", string.Empty);
            // GetSortBy reads this same property again for the request. This copy only marks the
            // returned columns as sorted.
            ReportColumnSorting sorting = context.Report.Properties.Get("ColumnSorting", new ReportColumnSorting());
            // The row limit defaults to 4000 when the report has no Limit property.
            parameters.Limit = context.Report.Properties.Get("Limit", 4000);
            parameters.Filters.AddRange(GetFilters(context));
            parameters.SortBy.AddRange(GetSortBy(context));

            // The renames run after GetFilters, so presets and variables use the batterIds and
            // pitcherIds keys while the request uses the player-id key names. For example, a
            // preset with key batterIds is sent as batterPlayerIds. Other keys pass through
            // unchanged.
            foreach (ReportFilter filter in parameters.Filters)
            {
                switch (filter.Key)
                {
                    case "batterIds":
                        filter.Key = "batterPlayerIds";
                        break;
                    case "pitcherIds":
                        filter.Key = "pitcherPlayerIds";
                        break;
                }
            }

            // Empty filter and sort lists are sent as null rather than as empty lists.
            // ResultFilters is always null.
            if (parameters.Filters.Count == 0)
            {
                parameters.Filters = null;
            }

            if (parameters.SortBy.Count == 0)
            {
                parameters.SortBy = null;
            }

            parameters.ResultFilters = null;

            // Run the report.
            RenlavanReportsRepository repository = new RenlavanReportsRepository(SettingsManager.AuthorizationKey);
            LogManager.Instance.LogMessage("sr.360", "Report", $"Running report: {reportId}");
            // Logged after the key renames and null assignments, so the log shows the parameters
            // as sent.
            LogManager.Instance.LogMessage("sr.360", "Report Parameters", LogMessageFormat.Json, JsonConvert.SerializeObject(parameters));
            try
            {
                ApiWrapper.Entities.RenlavanReports.Responses.Report response = await repository.GetReportAsync(reportId, parameters);

                // Create a list to hold the report columns.
                List<ReportColumn> columns = new List<ReportColumn>();
                List<ReportRow> rows = new List<ReportRow>();

                // Loop through each column in the response.
                int columnIndex = 0;
                // The column index is the position in response.Columns, starting at 0. It is the
                // only link between these columns and the cells built below.
                foreach (Column column in response.Columns)
                {
                    // Look up the mapping for the response column.
                    ColumnMapping mapping = ColumnMapper.GetMapping(column);

                    // Check if the column is sorted.
                    ReportColumnSort sort = sorting.FirstOrDefault(x => x.Id == column.Id);
                    // The rank column is never offered for sorting. Unsorted columns get direction
                    // 0, and sorted columns carry the stored SortDirection, which GetSortBy reads
                    // as ascending when it is 1.
                    bool isSortable = column.Id != "rank";
                    bool isSorted = sort != null;
                    int sortDirection = isSorted ? sort.SortDirection : 0;

                    // Create the report column.
                    columns.Add(new ReportColumn(columnIndex++, column.Id, mapping.TokenName, isSortable, isSorted, sortDirection));
                }

                // Loop through each row in the response.
                int rowIndex = 0;
                foreach (Data row in response.Data)
                {
                    // Create a list to hold the report cells.
                    List<ReportCell> cells = new List<ReportCell>();

                    // Loop through each column in the response.
                    columnIndex = 0;
                    // Cells are indexed by their position in the row, so the nth value belongs to
                    // the nth column. A null value becomes null cell text; any other value uses
                    // ToString.
                    foreach (object data in row)
                    {
                        // Create the report cell.
                        cells.Add(new ReportCell(columnIndex++, rowIndex, data?.ToString()));
                    }

                    // Create the report row.
                    rows.Add(new ReportRow(rowIndex++, cells));
                }

                // Create and return the report result.
                return new ReportResult(context.Report, columns, rows);
            }
            catch (Exception ex)
            {
                LogManager.Instance.LogError("sr.360", "Report", $"Error running report: {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// Priority follows the order of the stored sort list, starting at 0. A SortDirection of 1
        /// gives "asc" and any other value gives "desc". For example, entries (A, 1) and (B, 2)
        /// become A asc with priority 0 and B desc with priority 1. An exception yields no sorting
        /// instead of failing the run.
        /// </summary>
        private IEnumerable<ReportSortBy> GetSortBy(ReportExecutionContext context)
        {
            try
            {
                List<ReportSortBy> sortBy = new List<ReportSortBy>();
                int sortIndex = 0;
                foreach (ReportColumnSort sort in context.Report.Properties.Get("ColumnSorting", new ReportColumnSorting()))
                {
                    sortBy.Add(new ReportSortBy()
                    {
                        Id = sort.Id,
                        Direction = sort.SortDirection == 1 ? "asc" : "desc",
                        Priority = sortIndex++
                    });
                }

                return sortBy;
            }
            catch (Exception)
            {
                return Enumerable.Empty<ReportSortBy>();
            }
        }

        /// <summary>
        /// Turns each filter preset into zero or more API filters with the operator strings the API
        /// expects. An exception anywhere drops every filter, and the report then runs with Filters
        /// set to null.
        /// </summary>
        private IEnumerable<ReportFilter> GetFilters(ReportExecutionContext context)
        {
            try
            {
                // Get the settings from the report.
                List<ReportFilter> reportFilters = new List<ReportFilter>();
                FilterPresets filterPresets = context.Report.Properties.Get("Filters", FilterPresets.Empty);

                // If this is a linked report, get the filter presets from the linked report.
                if (context.HasLinkedReport)
                {
                    // The linked report's presets are combined into this report's presets through
                    // Combine before any preset is turned into a filter.
                    filterPresets.Combine(context.LinkedReport.Properties.Get("Filters", FilterPresets.Empty));
                }

                // Loop through each filter.
                foreach (FilterPreset filterPreset in filterPresets)
                {
                    ReportFilter lastFilter;
                    DateTime dateTime;
                    switch (filterPreset.Type)
                    {
                        // Includes becomes one "eq" filter holding every resolved value. The
                        // filter is left out when no values resolve.
                        case FilterType.Includes:

                            // Create the report filter.
                            lastFilter = new ReportFilter() { Operator = "eq", Key = filterPreset.Key };

                            // Get the parameter values.
                            lastFilter.Values.AddRange(GetFilterValues(context, filterPreset));

                            // If we have any values, add the filter.
                            if (lastFilter.Values.Count > 0)
                            {
                                reportFilters.Add(lastFilter);
                            }

                            break;

                        // Excludes becomes one "neq" filter per value, so three resolved values
                        // give three filters and no values give none.
                        case FilterType.Excludes:

                            // Create a report filter for each parameter in the list and add it to the list.
                            foreach(string value in GetFilterValues(context, filterPreset))
                            {
                                // Create the report filter.
                                lastFilter = new ReportFilter() { Operator = "neq", Key = filterPreset.Key };
                                lastFilter.Values.Add(value);
                                reportFilters.Add(lastFilter);
                            }

                            break;

                        // A game sequence filter carries the game count as its only value and sets
                        // no operator. Direction stays unset for any direction other than the two
                        // handled.
                        case FilterType.GameSequence:

                            // Create the report filter.
                            lastFilter = new ReportFilter() { Key = filterPreset.Key };

                            // Add the game sequence count.
                            lastFilter.Values.Add(filterPreset.GameSequenceCount.ToString());

                            // Add the direction.
                            switch (filterPreset.GameSequenceDirection)
                            {
                                case FilterGameSequenceDirection.LastXGames:
                                    lastFilter.Direction = "last_x_games";
                                    break;

                                case FilterGameSequenceDirection.FirstXGames:
                                    lastFilter.Direction = "first_x_games";
                                    break;
                            }

                            // Add the filter.
                            reportFilters.Add(lastFilter);

                            break;

                        // The window ends one second before 08:00 on the selected game's date and
                        // starts GameDateDays days before that 08:00. For example, a midnight base
                        // date of day D becomes midnight of D+1, then 08:00 on D after subtracting
                        // 16 hours, and is then converted to UTC. With GameDateDays 3 the values
                        // are 08:00 on D-3 and 07:59:59 on D. Without page context data, today's
                        // date is used.
                        case FilterType.SelectedGameDate:

                            // Create the report filter.
                            lastFilter = new ReportFilter() { Key = filterPreset.Key };

                            // Get the date for the chosen game.
                            DateTime baseDate = DateTime.Today;
                            if (context.HasPageContextData)
                            {
                                object result = context.PageContextData.EvaluateVariable("SelectedGame.Date").FirstOrDefault();
                                // Only a DateTime result replaces today; any other type, or no
                                // result, keeps today.
                                if (result is DateTime)
                                {
                                    baseDate = (DateTime)result;
                                }
                            }

                            // Games starts in the afternoon, usually around 4pm to 5pm. We'll treat those games as a single day.
                            baseDate = baseDate.AddDays(1).AddHours(-16).ToUniversalTime();

                            // Determine the end date for the filter.
                            dateTime = baseDate.AddDays(-filterPreset.GameDateDays);

                            // Add the filter.
                            lastFilter.Operator = "between";
                            // The round-trip "o" format writes the converted UTC time with its Z
                            // suffix.
                            lastFilter.Values.Add(dateTime.ToString("o"));
                            lastFilter.Values.Add(baseDate.AddSeconds(-1).ToString("o"));

                            reportFilters.Add(lastFilter);

                            break;

                        // Range always sends RangeValue1. Between and NotBetween also add
                        // RangeValue2 as a second value, so a between-10-and-20 preset is sent as
                        // "between" with values 10 and 20. Any other operator leaves Operator
                        // unset.
                        case FilterType.Range:

                            // Create the report filter.
                            lastFilter = new ReportFilter() { Key = filterPreset.Key };

                            // Add the range values.
                            lastFilter.Values.Add(filterPreset.RangeValue1.Value);
                            switch (filterPreset.RangeOperator)
                            {
                                case FilterRangeOperator.LessThan:
                                    lastFilter.Operator = "lt";
                                    break;

                                case FilterRangeOperator.LessThanOrEqualTo:
                                    lastFilter.Operator = "lte";
                                    break;

                                case FilterRangeOperator.GreaterThan:
                                    lastFilter.Operator = "gt";
                                    break;

                                case FilterRangeOperator.GreaterThanOrEqualTo:
                                    lastFilter.Operator = "gte";
                                    break;

                                case FilterRangeOperator.Between:
                                    lastFilter.Operator = "between";
                                    lastFilter.Values.Add(filterPreset.RangeValue2.Value);
                                    break;

                                case FilterRangeOperator.NotBetween:
                                    lastFilter.Operator = "nbetween";
                                    lastFilter.Values.Add(filterPreset.RangeValue2.Value);
                                    break;
                            }

                            // Add the filter.
                            reportFilters.Add(lastFilter);

                            break;
                    }
                }

                // Return the list of filters.
                return reportFilters;
            }
            catch(Exception)
            {
                return Enumerable.Empty<ReportFilter>();
            }
        }

        #region Helper Methods

        /// <summary>
        /// Lazily yields values in preset order. Static values pass through as they are, while a
        /// variable can expand to several values or fall back to the variable's own text.
        /// </summary>
        protected virtual IEnumerable<string> GetFilterValues(ReportExecutionContext context, FilterPreset filterPreset)
        {
            // Loop through the preset values.
            foreach (FilterPresetValue filterPresetValue in filterPreset.Values)
            {
                // Determine how to handle the value.
                if (filterPresetValue.IsVariable)
                {
                    // We've got a variable. Evaluate it and get the values.
                    foreach (string variableValue in EvaluateVariable(context, filterPresetValue))
                    {
                        yield return variableValue;
                    }
                }
                else
                {
                    // This is a static value, so just use it.
                    yield return filterPresetValue.Value;
                }
            }
        }

        /// <summary>
        /// Resolution order: a "UserElement." name is looked up on the page; otherwise page context
        /// data is tried. If that gives no values, the season names are checked, and anything else
        /// is returned as literal text. A "UserElement." value never reaches page context data, so
        /// an unresolved "UserElement.Batters" is returned as that text.
        /// </summary>
        protected virtual IEnumerable<string> EvaluateVariable(ReportExecutionContext context, FilterPresetValue filterPresetValue)
        {
            // Check if the value is a user element.
            if (filterPresetValue.Value.StartsWith("UserElement."))
            {
                // Get the user element.
                List<string> values = new List<string>();
                // Strips the prefix, so "UserElement.Batters" becomes "Batters". That name is
                // matched exactly against the user elements of the current page; with no page,
                // nothing matches.
                string name = filterPresetValue.Value.Remove(0, "UserElement.".Length);
                UserElement userElement = context.Page?.UserElements.FirstOrDefault(x => x.Name == name);
                // Only a user element whose State implements IReportFilterSource gives values.
                // Null objects, and objects that GetFilterValue maps to null, are skipped.
                if (userElement?.State is IReportFilterSource reportFilterSource)
                {
                    foreach (ReportFilterSourceObject reportFilterSourceObject in reportFilterSource.ReportFilterSourceObjects)
                    {
                        if (reportFilterSourceObject.Object == null)
                        {
                            continue;
                        }

                        string value = GetFilterValue(reportFilterSourceObject.Object);
                        if (value != null)
                        {
                            values.Add(value);
                        }
                    }
                }

                if (values.Count > 0)
                {
                    return values;
                }
            }
            else if (context.HasPageContextData)
            {
                // Check if this is a context variable.
                List<string> values = new List<string>();
                // A null result from the evaluation is treated as no values.
                IEnumerable<object> results = context.PageContextData.EvaluateVariable(filterPresetValue.Value);
                if (results != null)
                {
                    foreach (object result in results)
                    {
                        if (result == null)
                        {
                            continue;
                        }

                        string value = GetFilterValue(result);
                        if (value != null)
                        {
                            values.Add(value);
                        }
                    }
                }

                if (values.Count > 0)
                {
                    return values;
                }
            }

            // Check if this is a global variable.
            switch (filterPresetValue.Value)
            {
                // Season.Current gives the local calendar year, and Season.Previous gives that
                // year minus one, through GetSeasonYear.
                case "Season.Current":
                    return new string[] { GetSeasonYear(0) };

                case "Season.Previous":
                    return new string[] { GetSeasonYear(-1) };

                default:
                    // This is just a static value.
                    return new string[] { filterPresetValue.Value };
            }
        }

        /// <summary>
        /// Decided only by whether ColumnMapper.Validate accepts the metadata's column ids. A
        /// mismatch gives an invalid result with an explanatory message rather than an exception.
        /// </summary>
        protected virtual ReportValidationResult GetValidationResult(Metadata metadata)
        {
            // Check if the collection contains either a player ID column or a team ID column.
            if (ColumnMapper.Validate(metadata.Columns.Select(x => x.Id)))
            {
                // We found a match. Return a valid result.
                return new ReportValidationResult(true, $"Report successfully validated.");
            }

            // There wasn't a match. Return an invalid result.
            return new ReportValidationResult(false, $"The selected report does not contain a Player ID or Team ID column and may not work correctly when linked to a page.");
        }

        /// <summary>
        /// Uses the calendar year of the local clock plus the offset, so an offset of -1 in year Y
        /// gives Y-1.
        /// </summary>
        protected virtual string GetSeasonYear(int offset)
        {
            return (DateTime.Now.Year + offset).ToString();
        }

        /// <summary>
        /// A player is looked up in the roster named by RosterName by its Id, and a team by its
        /// Metadata.Id. Either is replaced by the id of its provider entry with the fixed provider
        /// name. The result is null when the entity is not in the roster or has no such provider,
        /// and callers skip null values. Any other object uses ToString.
        /// </summary>
        protected virtual string GetFilterValue(object value)
        {
            // Check if this is a player.
            IRosterEntity rosterEntity = null;
            string filterValue = null;
            if (value is IPlayer player)
            {
                rosterEntity = RosterManager.Instance.GetPlayer<IRosterPlayer>(RosterName, player.Id);
            }
            else if (value is ITeam team)
            {
                rosterEntity = RosterManager.Instance.GetTeam<IRosterTeam>(RosterName, team.Metadata.Id);
            }
            else
            {
                filterValue = value.ToString();
            }

            // Get the value to use from the entity.
            if (rosterEntity != null)
            {
                filterValue = rosterEntity?.Providers.FirstOrDefault(x => x.ProviderName == "Radar360")?.Id;
            }

            return filterValue;
        }

        #endregion
    }
}
