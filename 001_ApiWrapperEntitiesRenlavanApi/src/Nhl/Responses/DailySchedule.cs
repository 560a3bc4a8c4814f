/*
 * Deserialization target for an NHL daily schedule: the date is kept as the string that was sent,
 * next to the league and its list of games.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    public class DailySchedule
    {
        [JsonProperty("date")]
        public string Date { get; set; }

        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("games")]
        public List<Game> Games { get; set; }
    }
}
