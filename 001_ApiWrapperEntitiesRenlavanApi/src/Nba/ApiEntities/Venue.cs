/*
 * Extends VenueBase with a nested Location and SrId, each left null when its key is absent.
 */
using ApiWrapper.Entities.RenlavanApi.Common.BaseTypes;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class Venue : VenueBase
    {
        [JsonProperty("location")]
        public Location Location { get; set; }

        [JsonProperty("sr_id")]
        public string SrId { get; set; }
    }
}
