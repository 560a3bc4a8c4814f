/*
 * Holds an Id that Json.NET reads from the JSON "id" key.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities
{
    public class BaseEntity
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
