using Newtonsoft.Json;
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// Position of a pitch or batted ball.
    /// </summary>
    public class Coordinates
    {
        [JsonProperty("coord_x")]
        public double? CoordX { get; set; }

        [JsonProperty("coord_y")]
        public double? CoordY { get; set; }
    }
}
