namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    /// <summary>
    /// Season standings: the league holds the season, whose leagues hold the divisions and their
    /// teams.
    /// </summary>
    public class Standings
    {
        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
