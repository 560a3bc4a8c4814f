/*
 * Deserialization target for a team profile: identity fields, venue, the league, conference and
 * division it belongs to, and coach and player lists.
 */
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    public class TeamProfile
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("market")]
        public string Market { get; set; }

        [JsonProperty("alias")]
        public string Alias { get; set; }

        [JsonProperty("sr_id")]
        public string SrId { get; set; }

        [JsonProperty("reference")]
        public string Reference { get; set; }

        [JsonProperty("venue")]
        public Venue Venue { get; set; }

        [JsonProperty("league")]
        public League League { get; set; }

        /// <summary>
        /// Conference and Division reuse the standings types, so their Divisions and Teams lists
        /// stay null unless the profile JSON includes them.
        /// </summary>
        [JsonProperty("conference")]
        public Conference Conference { get; set; }

        [JsonProperty("division")]
        public Division Division { get; set; }

        /// <summary>
        /// Coaches are read as Player objects, while players use the separate PlayerDetails type.
        /// </summary>
        [JsonProperty("coaches")]
        public List<Player> Coaches { get; set; }

        [JsonProperty("players")]
        public List<PlayerDetails> Players { get; set; }
    }
}
