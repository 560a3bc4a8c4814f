/*
 * Describes a hit as coordinates in their own entity, with hardness and trajectory kept as the
 * feed's raw strings.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class MlbHitData
    {
        [JsonProperty("coordinates")]
        public Coordinates Coordinates { get; set; }
        [JsonProperty("hardness")]
        public string Hardness { get; set; }
        [JsonProperty("trajectory")]
        public string Trajectory { get; set; }
    }
}
