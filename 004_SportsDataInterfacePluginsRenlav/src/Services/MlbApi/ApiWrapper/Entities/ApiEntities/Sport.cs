/*
 * One sport entry from the sports list response. Each string property starts empty and each number
 * or flag starts at zero or false, so a field missing from the JSON leaves that default in place.
 * SportLeagueFactory reads Id, Name and Abbreviation.
 */
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities
{
    public class Sport
    {
        [JsonProperty("id")]
        public string Id { get; set; } = string.Empty;

        [JsonProperty("code")]
        public string Code { get; set; } = string.Empty;

        [JsonProperty("link")]
        public string Link { get; set; } = string.Empty;

        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;

        [JsonProperty("abbreviation")]
        public string Abbreviation { get; set; } = string.Empty;

        [JsonProperty("sortOrder")]
        public int SortOrder { get; set; } = 0;

        [JsonProperty("activeStatus")]
        public bool ActiveStatus { get; set; } = false;
    }
}
