/*
 * A request filter sent in a report query's "filters" array, made of a key, an optional operator
 * and direction, and a list of values.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Entities.RenlavanReports
{
    public class ReportFilter
    {
        [JsonProperty("key")] public string Key { get; set; } = string.Empty;
        /// <summary>
        /// NullValueHandling.Ignore drops these keys while they are null, so a filter built with
        /// the parameterless constructor is written with only "key" and "values".
        /// </summary>
        [JsonProperty("operator", NullValueHandling = NullValueHandling.Ignore)] public string Operator { get; set; } = null;
        [JsonProperty("direction", NullValueHandling = NullValueHandling.Ignore)] public string Direction { get; set; } = null;
        /// <summary>
        /// This list is get-only, so callers and Json.NET add to the list that already exists
        /// rather than replacing it.
        /// </summary>
        [JsonProperty("values")] public List<string> Values { get; } = new List<string>();

        public ReportFilter()
        {
        }

        /// <summary>
        /// A shorthand for an equality filter: the operator becomes "eq" and the single value is
        /// appended.
        /// </summary>
        public ReportFilter(string key, string value)
        {
            Key = key;
            Operator = "eq";
            Values.Add(value);
        }

        public ReportFilter(string key, string oper, string value)
        {
            Key = key;
            Operator = oper;
            Values.Add(value);
        }
    }
}
