/*
 * Holds three separate leader lists for points, goals and assists, each deserialized into its own
 * entry type.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class Leaders
    {
        [JsonProperty("points")]
        public List<Point> Points { get; set; }

        [JsonProperty("goals")]
        public List<Goal> Goals { get; set; }

        [JsonProperty("assists")]
        public List<Assist> Assists { get; set; }
    }
}
