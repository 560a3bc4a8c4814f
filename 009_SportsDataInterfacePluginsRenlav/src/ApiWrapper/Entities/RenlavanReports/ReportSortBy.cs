/*
 * One sort instruction in a report query; all three fields are always serialized, and Direction is
 * written under "dir".
 */
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Entities.RenlavanReports
{
    public class ReportSortBy
    {
        [JsonProperty("id")] public string Id { get; set; } = string.Empty;
        [JsonProperty("dir")] public string Direction { get; set; } = string.Empty;
        [JsonProperty("priority")] public int Priority { get; set; } = 0;
    }
}
