/*
 * Records one period's won and lost counts, WinPct and Total, with a per-zone breakdown in Zones.
 * Values are stored as sent: nothing here derives WinPct or Total from Won and Lost, so any
 * consistency check is up to the caller.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class PeriodZones
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("sequence")]
        public int? Sequence { get; set; }

        [JsonProperty("number")]
        public int? Number { get; set; }

        [JsonProperty("won")]
        public int? Won { get; set; }

        [JsonProperty("lost")]
        public int? Lost { get; set; }

        [JsonProperty("win_pct")]
        public double? WinPct { get; set; }

        [JsonProperty("total")]
        public int? Total { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("zones")]
        public List<Zone> Zones { get; set; }
    }
}
