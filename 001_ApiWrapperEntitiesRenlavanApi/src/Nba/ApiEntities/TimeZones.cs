/*
 * Holds time zone names for venue, home and away as raw strings, left unparsed here.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class TimeZones
    {
        [JsonProperty("venue")]
        public string Venue { get; set; }

        [JsonProperty("home")]
        public string Home { get; set; }

        [JsonProperty("away")]
        public string Away { get; set; }
    }
}
