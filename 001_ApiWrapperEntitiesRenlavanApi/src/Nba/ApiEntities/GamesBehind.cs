/*
 * Holds games-behind figures for league, conference and division, each nullable so a missing JSON
 * value stays null.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class GamesBehind
    {
        [JsonProperty("league")]
        public double? League { get; set; }

        [JsonProperty("conference")]
        public double? Conference { get; set; }

        [JsonProperty("division")]
        public double? Division { get; set; }
    }
}
