using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities
{
    public class JsonBase
    {
        [JsonProperty("copyright")]
        public string Copyright { get; set; } = string.Empty;
    }
}
