/*
 * Holds one period's statistics split by situation, mirroring the slots of Goaltending and used
 * for its Periods list. Id, Sequence, Number and Type identify the period; Total is the extended
 * record, while the situational slots use the base GameplayStatistics.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class PeriodGameplayStatistics
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("sequence")]
        public int? Sequence { get; set; }

        [JsonProperty("number")]
        public int? Number { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("total")]
        public GameplayStatisticsExtended Total { get; set; }

        [JsonProperty("powerplay")]
        public GameplayStatistics Powerplay { get; set; }

        [JsonProperty("shorthanded")]
        public GameplayStatistics Shorthanded { get; set; }

        [JsonProperty("evenstrength")]
        public GameplayStatistics Evenstrength { get; set; }

        [JsonProperty("penalty")]
        public GameplayStatistics Penalty { get; set; }
    }
}
