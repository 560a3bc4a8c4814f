/*
 * The body of a report query, which the repository serializes to JSON for the report request.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Entities.RenlavanReports
{
    public class ReportParameters
    {
        /// <summary>
        /// This is always written, and is 50 unless the caller changes it.
        /// </summary>
        [JsonProperty("limit")] public int Limit { get; set; } = 50;
        /// <summary>
        /// Null lists are left out of the JSON, but the default empty lists are written as [], so
        /// set a list to null to drop its key entirely.
        /// </summary>
        [JsonProperty("sortBy", NullValueHandling = NullValueHandling.Ignore)] public List<ReportSortBy> SortBy { get; set; } = new List<ReportSortBy>();
        [JsonProperty("filters", NullValueHandling = NullValueHandling.Ignore)] public List<ReportFilter> Filters { get; set; } = new List<ReportFilter>();
        [JsonProperty("resultFilters", NullValueHandling = NullValueHandling.Ignore)] public List<ReportResultFilter> ResultFilters { get; set; } = new List<ReportResultFilter>();
    }
}
