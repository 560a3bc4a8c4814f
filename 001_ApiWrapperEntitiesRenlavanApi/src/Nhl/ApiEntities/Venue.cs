/*
 * Adds the arena's sr_id key to the fields that VenueBase already maps.
 */
using ApiWrapper.Entities.RenlavanApi.Common.BaseTypes;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    /// <summary>
    /// An arena.
    /// </summary>
    public class Venue : VenueBase
    {
        [JsonProperty("sr_id")]
        public string SrId { get; set; }
    }
}
