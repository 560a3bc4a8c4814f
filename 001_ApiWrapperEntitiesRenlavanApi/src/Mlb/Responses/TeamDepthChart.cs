namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    /// <summary>
    /// Depth chart of one team: its positions and the players listed at each.
    /// </summary>
    public class TeamDepthChart
    {
        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("team")]
        public TeamDetailed Team { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
