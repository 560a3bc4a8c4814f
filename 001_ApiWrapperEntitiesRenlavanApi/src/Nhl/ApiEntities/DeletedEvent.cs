using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
/// <summary>
    /// Deleted Event object.
    /// </summary>
    public class DeletedEvent
    {
        /// <summary>
        /// Event object, containing information about a previous event that was deleted.
        /// </summary>
        [JsonProperty("event")]
        public Event Event { get; set; }
    }
}
