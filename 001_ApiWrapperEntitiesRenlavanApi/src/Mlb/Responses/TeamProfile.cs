namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    /// <summary>
    /// Profile of one team: the team fields sit at the top level, with its league, division, venue,
    /// players and staff.
    /// </summary>
    public class TeamProfile : TeamDetailed
    {
        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("division")]
        public Division Division { get; set; }

        [JsonProperty("staff")]
        public List<Staff> Staff { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
