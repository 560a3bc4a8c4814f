/*
 * Describes one series by id, title, round, start date and status, and nests its participants and
 * SeriesGame entries. StartDate stays a raw string, and both lists stay null when their keys are
 * absent.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class Series
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("round")]
        public int? Round { get; set; }

        [JsonProperty("start_date")]
        public string StartDate { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("participants")]
        public List<Participant> Participants { get; set; }
        
        [JsonProperty("games")]
        public List<SeriesGame> Games { get; set; }
    }
}
