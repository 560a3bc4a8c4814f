/*
 * The lat and lng values are kept as strings rather than numbers, so callers must parse them.
 */
namespace ApiWrapper.Entities.RenlavanApi.Common.BaseTypes
{
    using Newtonsoft.Json;
    public partial class LocationBase
    {
        [JsonProperty("lat")]
        public string Lat { get; set; }

        [JsonProperty("lng")]
        public string Lng { get; set; }
    }
}
