/*
 * Models a batted-ball metric block. StatcastMetrics has a hitting side whose overall entry is a
 * list of StatcastOverall. Each StatcastOverall keeps every one of its eleven measurements as a
 * NumericalStatistics object rather than a bare number, so one shape serves all of them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class StatcastHitting
    {
        [JsonProperty("overall")]
        public List<StatcastOverall> Overall { get; set; } 
    }

    /// <summary>
    /// Only a hitting key is bound here; under the serializer's default handling of unknown
    /// members, any sibling key in the JSON is skipped.
    /// </summary>
    public class StatcastMetrics
    {
        [JsonProperty("hitting")]
        public StatcastHitting Hitting { get; set; }
    }

    public class StatcastOverall
    {
        [JsonProperty("barreled_ball")]
        public NumericalStatistics BarreledBall { get; set; }

        [JsonProperty("distance")]
        public NumericalStatistics Distance { get; set; }

        [JsonProperty("generated_speed")]
        public NumericalStatistics GeneratedSpeed { get; set; }

        [JsonProperty("hang_time")]
        public NumericalStatistics HangTime { get; set; }

        [JsonProperty("homerun_distance")]
        public NumericalStatistics HomerunDistance { get; set; }

        [JsonProperty("launch_angle")]
        public NumericalStatistics LaunchAngle { get; set; }

        [JsonProperty("launch_speed")]
        public NumericalStatistics LaunchSpeed { get; set; }

        [JsonProperty("launch_spin_rate")]
        public NumericalStatistics LaunchSpinRate { get; set; }

        [JsonProperty("max_height")]
        public NumericalStatistics MaxHeight { get; set; }

        [JsonProperty("travel_distance")]
        public NumericalStatistics TravelDistance { get; set; }

        [JsonProperty("travel_time")]
        public NumericalStatistics TravelTime { get; set; }
    }
}
