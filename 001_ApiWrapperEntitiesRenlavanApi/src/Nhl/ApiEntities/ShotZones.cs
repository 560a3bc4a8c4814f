using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Shots per zone</summary>
    public class ShotZones {
        /// <summary>Entity defensive_zone</summary>
        [JsonProperty("defensive_zone")]
        public StatisticsInZone DefensiveZone { get; set; }

        /// <summary>Entity neutral_zone</summary>
        [JsonProperty("neutral_zone")]
        public StatisticsInZone NeutralZone { get; set; }

        /// <summary>Entity center_point</summary>
        [JsonProperty("center_point")]
        public StatisticsInZone CenterPoint { get; set; }

        /// <summary>Entity left_point</summary>
        [JsonProperty("left_point")]
        public StatisticsInZone LeftPoint { get; set; }

        /// <summary>Entity right_point</summary>
        [JsonProperty("right_point")]
        public StatisticsInZone RightPoint { get; set; }

        /// <summary>Entity low_center_point</summary>
        [JsonProperty("low_center_point")]
        public StatisticsInZone LowCenterPoint { get; set; }

        /// <summary>Entity low_left_point</summary>
        [JsonProperty("low_left_point")]
        public StatisticsInZone LowLeftPoint { get; set; }

        /// <summary>Entity low_right_point</summary>
        [JsonProperty("low_right_point")]
        public StatisticsInZone LowRightPoint { get; set; }

        /// <summary>Entity outside_right_circle</summary>
        [JsonProperty("outside_right_circle")]
        public StatisticsInZone OutsideRightCircle { get; set; }

        /// <summary>Entity inside_right_circle</summary>
        [JsonProperty("inside_right_circle")]
        public StatisticsInZone InsideRightCircle { get; set; }

        /// <summary>Entity high_slot</summary>
        [JsonProperty("high_slot")]
        public StatisticsInZone HighSlot { get; set; }

        /// <summary>Entity inside_left_circle</summary>
        [JsonProperty("inside_left_circle")]
        public StatisticsInZone InsideLeftCircle { get; set; }

        /// <summary>Entity outside_left_circle</summary>
        [JsonProperty("outside_left_circle")]
        public StatisticsInZone OutsideLeftCircle { get; set; }

        /// <summary>Entity low_right</summary>
        [JsonProperty("low_right")]
        public StatisticsInZone LowRight { get; set; }

        /// <summary>Entity right_slot</summary>
        [JsonProperty("right_slot")]
        public StatisticsInZone RightSlot { get; set; }

        /// <summary>Entity slot</summary>
        [JsonProperty("slot")]
        public StatisticsInZone Slot { get; set; }

        /// <summary>Entity left_slot</summary>
        [JsonProperty("left_slot")]
        public StatisticsInZone LeftSlot { get; set; }

        /// <summary>Entity low_left</summary>
        [JsonProperty("low_left")]
        public StatisticsInZone LowLeft { get; set; }

        /// <summary>Entity low_slot</summary>
        [JsonProperty("low_slot")]
        public StatisticsInZone LowSlot { get; set; }

        /// <summary>Entity down_low</summary>
        [JsonProperty("down_low")]
        public StatisticsInZone DownLow { get; set; }

    }
}
