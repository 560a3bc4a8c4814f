/*
 * League id, name and alias as strings, used as the league header of a Seasons response.
 */
namespace ApiWrapper.Entities.RenlavanApi.Common.ApiEntities
{
    using Newtonsoft.Json;
    public partial class League
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("alias")]
        public string Alias { get; set; }
    }
}
