/*
 * One season of a league: its id, an optional year, a nested type with a code and a name, start
 * and end dates, and a status.
 */
namespace ApiWrapper.Entities.RenlavanApi.Common.ApiEntities
{
    using Newtonsoft.Json;
    public partial class Season
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("year")]
        public int? Year { get; set; }

        [JsonProperty("type")]
        public SeasonType SeasonType { get; set; }

        /// <summary>
        /// The dates stay raw strings because nothing here parses them, so callers must parse them
        /// before comparing.
        /// </summary>
        [JsonProperty("start_date")]
        public string StartDate { get; set; }

        [JsonProperty("end_date")]
        public string EndDate { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
    }

    public partial class SeasonType
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
