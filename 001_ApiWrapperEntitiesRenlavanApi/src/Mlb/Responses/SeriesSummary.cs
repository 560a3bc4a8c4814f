namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    /// <summary>
    /// One postseason series with its participants and games.
    /// </summary>
    public class SeriesSummary
    {
        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("series")]
        public Series Series { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
