/*
 * Top-level response of the live game feed. Each nested section starts as an empty object rather
 * than null, so a feed that omits metaData, gameData or liveData still yields usable objects.
 * Factories read GameData and LiveData to build teams, players and play-by-play.
 */
using Newtonsoft.Json;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.Responses
{
    public class GameFeed
    {
        [JsonProperty("gamePk")]
        public string GamePk { get; set; } = string.Empty;

        [JsonProperty("link")]
        public string Link { get; set; } = string.Empty;

        [JsonProperty("metaData")]
        public GameFeedMetaData MetaData { get; set; } = new GameFeedMetaData();

        [JsonProperty("gameData")]
        public GameFeedGameData GameData { get; set; } = new GameFeedGameData();

        [JsonProperty("liveData")]
        public GameFeedLiveData LiveData { get; set; } = new GameFeedLiveData();
    }
}
