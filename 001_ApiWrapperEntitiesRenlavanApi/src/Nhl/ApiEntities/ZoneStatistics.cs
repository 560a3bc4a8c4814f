using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    /// <summary>
    /// Shot figures by zone of the ice and by danger band.
    /// </summary>
    public class ZoneStatistics
    {
        [JsonProperty("shot_zones")]
        public ShotZones ShotZones { get; set; }

        [JsonProperty("danger_zones")]
        public DangerZones DangerZones { get; set; }
    }
}
