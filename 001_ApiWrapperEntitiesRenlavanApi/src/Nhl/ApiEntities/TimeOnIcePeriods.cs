using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    /// <summary>
    /// Time on ice of a player in a game, with the average shift and the shifts of each period.
    /// </summary>
    public class TimeOnIcePeriods : TimeOnIce
    {
        [JsonProperty("avg")]
        public string Avg { get; set; }

        [JsonProperty("periods")]
        public List<PeriodShifts> Periods { get; set; }
    }
}
