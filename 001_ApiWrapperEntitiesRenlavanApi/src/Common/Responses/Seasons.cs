/*
 * A league's season list as one response: the league header, its seasons, and a free-text
 * "_comment" key mapped to Comment.
 */
namespace ApiWrapper.Entities.RenlavanApi.Common.Responses
{
    using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    public partial class Seasons
    {
        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("seasons")]
        public List<Season> SeasonList { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
