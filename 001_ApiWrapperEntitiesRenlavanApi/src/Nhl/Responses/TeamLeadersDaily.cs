using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// Daily team leaders. It maps the same fields as TeamLeadersSeasonal, so changes to one
    /// usually belong in both.
    /// </summary>
    public class TeamLeadersDaily
    {
        /// <summary>
        /// Leaders data set for a given season
        /// </summary>
        [JsonProperty("season")]
        public Season Season { get; set; }

        /// <summary>
        /// TeamCommon here, the same team type the series responses use.
        /// </summary>
        [JsonProperty("team")]
        public TeamCommon Team { get; set; }

        /// <summary>
        /// Date for which the record is valid for
        /// </summary>
        [JsonProperty("date")]
        public string Date { get; set; }

        /// <summary>
        /// Leader categories for this team. Null when the response has no "categories" key.
        /// </summary>
        [JsonProperty("categories")]
        public List<LeaderCategory> Categories { get; set; }
    }
}
