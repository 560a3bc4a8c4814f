/*
 * A plain Json.NET target for a yearly transactions response: League and Season set the scope, and
 * Players carries the players under whom the moves are listed.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    /// <summary>
    /// Transactions of one year, listed by player as in DailyTransactions.
    /// </summary>
    public class SeasonalTransactions
    {
        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("players")]
        public List<Player> Players { get; set; }

        /// <summary>
        /// Raw text of the response's _comment key, kept as given.
        /// </summary>
        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
