namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    /// <summary>
    /// Statistics of one team, and its players, in one postseason series.
    /// </summary>
    public class SeriesStatistics
    {
        [JsonProperty("series")]
        public Series Series { get; set; }

        [JsonProperty("team")]
        public TeamDetailed Team { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
