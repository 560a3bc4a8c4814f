using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
/// <summary>
    /// Division object, containing information about a specific division and its teams.
    /// </summary>
    public class Division : NamedEntity
    {
        /// <summary>
        /// Team entries in this division. Standings fills this list for each division.
        /// </summary>
        [JsonProperty("teams")]
        public List<TeamExtended> Teams { get; set; }

        /// <summary>
        /// Mapped as a string, so numeric and text seeds both deserialize as text.
        /// </summary>
        [JsonProperty("seed")]
        public string Seed { get; set; }
    }
}
