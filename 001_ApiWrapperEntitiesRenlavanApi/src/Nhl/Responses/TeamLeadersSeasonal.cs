using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// Seasonal team leaders. It mirrors TeamLeadersDaily field for field, so a change to the JSON
    /// mapping needs making in both classes.
    /// </summary>
    public class TeamLeadersSeasonal
    {
        /// <summary>
        /// Leaders data set for a given season
        /// </summary>
        [JsonProperty("season")]
        public Season Season { get; set; }

        /// <summary>
        /// TeamCommon, the same type TeamLeadersDaily uses.
        /// </summary>
        [JsonProperty("team")]
        public TeamCommon Team { get; set; }

        /// <summary>
        /// Date for which the record is valid for
        /// </summary>
        [JsonProperty("date")]
        public string Date { get; set; }

        /// <summary>
        /// Same LeaderCategory list as the daily form. Null when the key is missing.
        /// </summary>
        [JsonProperty("categories")]
        public List<LeaderCategory> Categories { get; set; }
    }
}
