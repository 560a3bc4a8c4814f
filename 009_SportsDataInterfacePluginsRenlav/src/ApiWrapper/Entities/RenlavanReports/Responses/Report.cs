/*
 * The report response: the column descriptions plus one Data row per element of the "data" array,
 * which Json.NET adds into the get-only lists already created.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Entities.RenlavanReports.Responses
{
    public class Report
    {
        [JsonIgnore][JsonProperty("messages")] public object[] Messages { get; set; } = null;
        [JsonProperty("columns")]public List<Column> Columns { get; } = new List<Column>();
        [JsonProperty("data")]public List<Data> Data { get; } = new List<Data>(); 
    }
}
