using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
/// <summary>
/// Side credited with an event, either a player or an organization, going by the member comments.
/// </summary>
public class Attribution
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Player or organization's market.
        /// </summary>
        [JsonProperty("market")]
        public string Market { get; set; }

        /// <summary>
        /// Player or organization's RenlaVan ID.
        /// </summary>
        [JsonProperty("sr_id")]
        public string SrId { get; set; }

        /// <summary>
        /// Player or organization's reference ID as provided by the data producer.
        /// </summary>
        [JsonProperty("reference")]
        public string Reference { get; set; }

        /// <summary>
        /// Mapped as a string, not a number or bool, so any JSON scalar in "team_goal" is kept as
        /// text.
        /// </summary>
        [JsonProperty("team_goal")]
        public string TeamGoal { get; set; }
    }
}
