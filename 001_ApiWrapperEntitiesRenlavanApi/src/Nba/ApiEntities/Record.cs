/*
 * Holds wins, losses and a win percentage for one record type. WinPct arrives precomputed, so for
 * 3 wins and 1 loss nothing here checks it against 0.75.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class Record
    {
        [JsonProperty("wins")]
        public int? Wins { get; set; }

        [JsonProperty("losses")]
        public int? Losses { get; set; }

        [JsonProperty("record_type")]
        public string RecordType { get; set; }

        [JsonProperty("win_pct")]
        public double? WinPct { get; set; }
    }
}
