/*
 * Maps one team's season statistics response. The team's identity fields sit at the top level
 * beside its season, its team statistics and a list of its players, each read by Newtonsoft.Json
 * from the key in its JsonProperty attribute.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    /// <summary>
    /// Season statistics of one team, with its players.
    /// </summary>
    public class SeasonalStatistics
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("market")]
        public string Market { get; set; }

        [JsonProperty("abbr")]
        public string Abbr { get; set; }

        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("statistics")]
        public Statistics Statistics { get; set; }

        [JsonProperty("players")]
        public List<Player> Players { get; set; }

        /// <summary>
        /// Reads the feed's _comment key as plain text.
        /// </summary>
        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
