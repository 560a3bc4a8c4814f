/*
 * The metadata response for a report, holding its id and its column descriptions, deserialized by
 * the repository from the metadata URL.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Entities.RenlavanReports.Responses
{
    public class Metadata
    {
        [JsonProperty("id")]public string Id { get; set; }
        [JsonProperty("columns")]public List<Column> Columns { get; } = new List<Column>();
    }
}
