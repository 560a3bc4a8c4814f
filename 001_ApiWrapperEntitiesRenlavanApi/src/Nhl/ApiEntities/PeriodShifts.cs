/*
 * Summarizes the shifts of one period and lists the individual Shift entries. Total, Powerplay,
 * Shorthanded, Avg and Evenstrength are strings, so time values are not parsed here, while
 * ShiftCount is a nullable integer that nothing here checks against the length of Shifts.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class PeriodShifts
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("sequence")]
        public int? Sequence { get; set; }

        [JsonProperty("number")]
        public int? Number { get; set; }

        [JsonProperty("total")]
        public string Total { get; set; }

        [JsonProperty("shift_count")]
        public int? ShiftCount { get; set; }

        [JsonProperty("powerplay")]
        public string Powerplay { get; set; }

        [JsonProperty("shorthanded")]
        public string Shorthanded { get; set; }

        [JsonProperty("avg")]
        public string Avg { get; set; }

        [JsonProperty("evenstrength")]
        public string Evenstrength { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("shifts")]
        public List<Shift> Shifts { get; set; }
    }
}
