using ApiWrapper.JsonHelpers.Nhl;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Goaltender, player, team situational ranks</summary>
    public class RankSituational {
        /// <summary>Attribute rank</summary>
        [JsonProperty("rank")]
        public int? RankInt { get; set; }

        /// <summary>Attribute tied</summary>
        [JsonProperty("tied")]
        public bool? Tied { get; set; }

        /// <summary>Attribute score</summary>
        [JsonProperty("score")]
        public double? Score { get; set; }

        /// <summary>Entity player</summary>
        [JsonProperty("player")]
        public Player Player { get; set; }

        /// <summary>Collection teams</summary>
        [JsonProperty("teams")]
        public List<TeamCommon> Teams { get; set; }

        /// <summary>Entity goaltending</summary>
        [JsonProperty("goaltending")]
        public Goaltending Goaltending { get; set; }

        /// <summary>Entity statistics</summary>
        [JsonProperty("statistics")]
        public Statistics Statistics { get; set; }

        /// <summary>Entity time_on_ice</summary>
        [JsonProperty("time_on_ice")]
        public TimeOnIceTotalsAndAverages TimeOnIceTotalsAndAverages { get; set; }

    }
}
