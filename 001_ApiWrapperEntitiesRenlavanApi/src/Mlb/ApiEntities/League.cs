/*
 * Extends the common league entity with MLB sections read from the same JSON object: date,
 * divisions, games, hitting and pitching leaders and season.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// The base is written as Common.ApiEntities.League because an unqualified League here would
    /// name this class itself.
    /// </summary>
    public class League : Common.ApiEntities.League
    {
        [JsonProperty("date")]
        public string Date { get; set; }
        [JsonProperty("divisions")]
        public List<Division> Divisions { get; set; }
        [JsonProperty("games")]
        public List<GameData> Games { get; set; }
        [JsonProperty("hitting")]
        public LeagueLeaderHitting LeagueLeaderHitting { get; set; }
        [JsonProperty("pitching")]
        public Pitching Pitching { get; set; }
        [JsonProperty("season")]
        public Season Season { get; set; }
    }
}
