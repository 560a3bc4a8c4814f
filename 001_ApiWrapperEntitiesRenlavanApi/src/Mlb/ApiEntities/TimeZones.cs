/*
 * Three time-zone values, for the away team, the home team and the venue, kept as plain strings.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    using Newtonsoft.Json;
    public partial class TimeZones
    {
        [JsonProperty("away")]
        public string Away { get; set; }

        [JsonProperty("home")]
        public string Home { get; set; }

        [JsonProperty("venue")]
        public string Venue { get; set; }
    }
}
