using Newtonsoft.Json;
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// An event the feed has withdrawn.
    /// </summary>
    public class DeletedEvent
    {
        [JsonProperty("event")]
        public Event Event { get; set; }
    }
}
