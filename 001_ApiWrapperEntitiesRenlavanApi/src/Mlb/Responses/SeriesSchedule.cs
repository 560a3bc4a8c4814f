/*
 * Maps a series schedule response: the league, the season and a list of series, with keys bound by
 * JsonProperty; a key absent from the JSON leaves its property null.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    /// <summary>
    /// Postseason series of one season, each with its games.
    /// </summary>
    public class SeriesSchedule
    {
        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("series")]
        public List<Series> Series { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
