/*
 * Newtonsoft.Json entity for the starting players of one period. The JSON "period" key fills
 * PeriodSequence, separate from "periodNumber".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities
{
    public class StarterPeriod
    {
        [JsonProperty("periodNumber")]
        public int PeriodNumber { get; set; }

        [JsonProperty("periodType")]
        public string PeriodType { get; set; }

        [JsonProperty("period")]
        public int PeriodSequence { get; set; }

        [JsonProperty("players")]
        public List<PlayerInformation> Players { get; set; }
    }
}
