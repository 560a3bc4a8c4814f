/*
 * Adds position, primary position and status strings to the name and id keys inherited from
 * PlayerCommon.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Roster : PlayerCommon
    {
        [JsonProperty("position")]
        public string Position { get; set; }

        [JsonProperty("primary_position")]
        public string PrimaryPosition { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
    }
}
