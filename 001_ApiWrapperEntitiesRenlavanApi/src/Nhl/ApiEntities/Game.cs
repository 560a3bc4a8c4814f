using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
/// <summary>
    /// Game object, containing information about a match between two teams.
    /// </summary>
    public class Game
    {
        /// <summary>
        /// Game ID.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Shorthand text description of the game, inlcuding the names and/or aliases of the involved teams and the round name and/or number.
        /// </summary>
        [JsonProperty("title")]
        public string Title { get; set; }

        /// <summary>
        /// Game status. Typical values include:
        /// - scheduled
        /// - inprogress
        /// - halftime
        /// - complete
        /// - cancelled
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// The scope of event coverage. Typical values include:
        /// - boxscore
        /// - play-by-play
        /// - statistics
        /// - summary
        /// - standings
        /// </summary>
        [JsonProperty("coverage")]
        public string Coverage { get; set; }

        /// <summary>
        /// Scheduled start time. Null when the key is missing.
        /// </summary>
        [JsonProperty("scheduled")]
        public DateTime? Scheduled { get; set; }

        /// <summary>
        /// Number of points awarded to home team for this game.
        /// </summary>
        [JsonProperty("home_points")]
        public int? HomePoints { get; set; }

        /// <summary>
        /// Number of points awarded to away team for this game.
        /// </summary>
        [JsonProperty("away_points")]
        public int? AwayPoints { get; set; }

        /// <summary>
        /// Player or organization's RenlaVan ID.
        /// </summary>
        [JsonProperty("sr_id")]
        public string SrId { get; set; }

        /// <summary>
        /// Player or organization's reference ID as provided by the data producer.
        /// </summary>
        [JsonProperty("reference")]
        public string Reference { get; set; }

        /// <summary>
        /// Venue for this game, which may differ from a team's home venue.
        /// </summary>
        [JsonProperty("venue")]
        public Venue Venue { get; set; }

        /// <summary>
        /// The service may send several broadcasts per game, so this is a list.
        /// </summary>
        [JsonProperty("broadcasts")]
        public List<Broadcast> Broadcasts { get; set; }

        /// <summary>
        /// TeamCommon for the home side. Its score is also held in HomePoints.
        /// </summary>
        [JsonProperty("home")]
        public TeamCommon Home { get; set; }

        [JsonProperty("away")]
        public TeamCommon Away { get; set; }
    }
}
