/*
 * Wraps one qualifier string, mapped to Text because a member cannot share its class's name.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class Qualifier
    {
        [JsonProperty("qualifier")]
        public string Text { get; set; }
    }
}
