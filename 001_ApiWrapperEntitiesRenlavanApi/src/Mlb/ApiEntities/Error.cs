using Newtonsoft.Json;
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// Errors in two shapes: in an event list each entry names the fielder charged (Id); in
    /// fielding statistics the same key holds the counts by kind.
    /// </summary>
    public class Error : PlayerCommon
    {
        [JsonProperty("fielding")]
        public int? Fielding { get; set; }

        [JsonProperty("interference")]
        public int? Interference { get; set; }

        [JsonProperty("throwing")]
        public int? Throwing { get; set; }

        [JsonProperty("total")]
        public int? Total { get; set; }
    }
}
