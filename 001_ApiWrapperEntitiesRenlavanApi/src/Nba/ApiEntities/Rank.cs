/*
 * Holds one ranking entry: a rank value with a tie flag and score, the ranked player or teams with
 * their totals and averages, and conference, division and clinched details. Which nested parts are
 * filled depends on the JSON, and any absent part stays null.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class Rank
    {
        /// <summary>
        /// The property is named Value because a member may not share the class name Rank.
        /// </summary>
        [JsonProperty("rank")]
        public int? Value { get; set; }

        [JsonProperty("tied")]
        public bool? Tied { get; set; }

        [JsonProperty("score")]
        public double? Score { get; set; }

        [JsonProperty("player")]
        public Player Player { get; set; }

        [JsonProperty("teams")]
        public List<Team> Teams { get; set; }

        [JsonProperty("total")]
        public Totals Totals { get; set; }

        [JsonProperty("average")]
        public Averages Averages { get; set; }
        
        [JsonProperty("conference")]
        public int? Conference { get; set; }

        [JsonProperty("division")]
        public int? Division { get; set; }

        [JsonProperty("clinched")]
        public string Clinched { get; set; }
    }
}
