/*
 * Extends LocationBase with court coordinates and an action area. The coordinates are nullable
 * integers, so a missing value stays null rather than zero.
 */
using ApiWrapper.Entities.RenlavanApi.Common.BaseTypes;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class Location : LocationBase
    {
        [JsonProperty("coord_x")]
        public int? CoordX { get; set; }

        [JsonProperty("coord_y")]
        public int? CoordY { get; set; }

        [JsonProperty("action_area")]
        public string ActionArea { get; set; }
    }
}
