using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
/// <summary>
    /// Conference object, containing information about a specific conference and its divisions.
    /// </summary>
    public class Conference : NamedEntity
    {
        /// <summary>
        /// Other fields come from NamedEntity. Null when the response lists no divisions.
        /// </summary>
        [JsonProperty("divisions")]
        public List<Division> Divisions { get; set; }
    }
}
