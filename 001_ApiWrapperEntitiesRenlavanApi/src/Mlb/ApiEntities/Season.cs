/*
 * Extends the shared Common.ApiEntities.Season with leagues, teams and totals; the base is written
 * with its namespace because this class has the same simple name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Season : Common.ApiEntities.Season
    {
        [JsonProperty("leagues")]
        public List<League> Leagues { get; set; }

        [JsonProperty("teams")]
        public List<TeamDetailed> Teams { get; set; }

        [JsonProperty("totals")]
        public Totals Totals { get; set; }
    }
}
