/*
 * A filter for the "resultFilters" array, addressed by an id rather than a key; the constructor
 * with arguments fills in the id, the operator and one value.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Entities.RenlavanReports
{
    public class ReportResultFilter
    {
        [JsonProperty("id")] public string Id { get; set; } = string.Empty;
        /// <summary>
        /// While it is null, the operator is left out of the JSON.
        /// </summary>
        [JsonProperty("operator", NullValueHandling = NullValueHandling.Ignore)] public string Operator { get; set; } = null;
        [JsonProperty("values")] public List<string> Values { get; } = new List<string>();

        public ReportResultFilter()
        {

        }

        public ReportResultFilter(string id, string op, string value)
        {
            Id = id;
            Operator = op;
            Values.Add(value);
        }
    }
}
