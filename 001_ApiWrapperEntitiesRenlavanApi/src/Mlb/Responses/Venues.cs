namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    /// <summary>
    /// All ballparks of the league.
    /// </summary>
    public class Venues
    {
        [JsonProperty("league")]
        public League League { get; set; }

        /// <summary>
        /// Named VenueList because a property named Venues would clash with the class name.
        /// </summary>
        [JsonProperty("venues")]
        public List<Venue> VenueList { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
