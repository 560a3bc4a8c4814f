/*
 * Gives a position as nullable integer coordinates plus a textual action area label.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class Location
    {
        [JsonProperty("coord_x")]
        public int? CoordX { get; set; }

        [JsonProperty("coord_y")]
        public int? CoordY { get; set; }

        [JsonProperty("action_area")]
        public string ActionArea { get; set; }
    }
}
