using Newtonsoft.Json;
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// Fielding assists, in total and from the outfield.
    /// </summary>
    public class Assists
    {
        [JsonProperty("outfield")]
        public int? Outfield { get; set; }

        [JsonProperty("total")]
        public int? Total { get; set; }
    }
}
