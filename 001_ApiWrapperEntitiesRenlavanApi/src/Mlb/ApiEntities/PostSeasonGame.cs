using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// Postseason game code with its description.
    /// </summary>
    public class PostSeasonGame
    {
        [JsonProperty("desc")]
        public string Desc { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
