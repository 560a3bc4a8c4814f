/*
 * Weather block with nested current conditions and a forecast, each null when its key is absent.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    using Newtonsoft.Json;
    public partial class Weather
    {
        [JsonProperty("current_conditions")]
        public CurrentConditions CurrentConditions { get; set; }

        [JsonProperty("forecast")]
        public Forecast Forecast { get; set; }
    }
}
