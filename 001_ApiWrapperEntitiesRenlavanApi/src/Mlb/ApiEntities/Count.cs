using Newtonsoft.Json;
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// Ball-strike-out count at one pitch or play; HalfOver is set once the third out ends the half
    /// inning.
    /// </summary>
    public class Count
    {
        [JsonProperty("balls")]
        public int? Balls { get; set; }

        [JsonProperty("strikes")]
        public int? Strikes { get; set; }

        [JsonProperty("outs")]
        public int? Outs { get; set; }

        [JsonProperty("pitch_count")]
        public int? PitchCount { get; set; }

        [JsonProperty("half_over")]
        public bool? HalfOver { get; set; }
    }
}
