/*
 * Extends Player with roster, game-participation and injury data. It is the base for
 * PlayerDetails, PlayerStatistics, PlayerStatisticsGameSummary and PlayerZoneStatistics, and the
 * element type of PlayersInPosition.Players.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class PlayerExtended : Player
    {
        [JsonProperty("last_modified")]
        public DateTime? LastModified { get; set; }

        [JsonProperty("transfers")]
        public List<Transfer> Transfers { get; set; }

        /// <summary>
        /// Bound to the time_on_ice key; PlayerStatistics and PlayerStatisticsGameSummary declare
        /// their own properties on that same key with different types.
        /// </summary>
        [JsonProperty("time_on_ice")]
        public TimeOnIcePeriods TimeOnIcePeriods { get; set; }

        [JsonProperty("experience")]
        public string Experience { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("handedness")]
        public string Handedness { get; set; }

        [JsonProperty("depth")]
        public int? Depth { get; set; }


        [JsonProperty("faceoffs")]
        public Faceoffs Faceoffs { get; set; }

        [JsonProperty("captain")]
        public string Captain { get; set; }

        /// <summary>
        /// Played, Starter and Scratched are nullable, so null means the flag was not sent, not
        /// false.
        /// </summary>
        [JsonProperty("played")]
        public bool? Played { get; set; }

        [JsonProperty("starter")]
        public bool? Starter { get; set; }

        [JsonProperty("scratched")]
        public bool? Scratched { get; set; }

        [JsonProperty("injuries")]
        public List<Injury> Injuries { get; set; }
    }
}
