/*
 * Wind direction as text and speed in mph as a nullable int.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    using Newtonsoft.Json;
    public partial class Wind
    {
        [JsonProperty("direction")]
        public string Direction { get; set; }

        [JsonProperty("speed_mph")]
        public int? SpeedMph { get; set; }
    }
}
