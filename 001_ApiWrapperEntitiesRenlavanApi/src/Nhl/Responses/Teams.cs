/*
 * Deserialization target for a league and its teams as TeamCommon entries.
 */
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    public class Teams
    {
        [JsonProperty("league")]
        public League League { get; set; }

        /// <summary>
        /// Named TeamList because a member called Teams would clash with the enclosing class name.
        /// </summary>
        [JsonProperty("teams")]
        public List<TeamCommon> TeamList { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
