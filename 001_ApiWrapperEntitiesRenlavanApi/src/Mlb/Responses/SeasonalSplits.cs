/*
 * Gives Newtonsoft a target for seasonal splits. Unlike the other responses, the team's
 * identifying fields sit flat at the top level beside the season, the splits and the players.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class SeasonalSplits
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("market")]
        public string Market { get; set; }

        [JsonProperty("abbr")]
        public string Abbr { get; set; }

        /// <summary>
        /// Bound as a string, so the identifier is kept exactly as the JSON sends it.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("splits")]
        public Splits Splits { get; set; }

        [JsonProperty("players")]
        public List<Player> Players { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
