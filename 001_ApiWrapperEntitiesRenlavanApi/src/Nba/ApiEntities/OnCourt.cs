/*
 * Pairs home and away TeamGameData for the on-court snapshot; either side stays null when its JSON
 * key is absent.
 */
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class OnCourt
    {
        [JsonProperty("home")]
        public TeamGameData Home { get; set; }

        [JsonProperty("away")]
        public TeamGameData Away { get; set; }
    }
}
