/*
 * Carries one weather reading bound from JSON. Cloud cover, humidity, dew point and temperature
 * are nullable integers, alongside a condition string, the observation time and a nested Wind
 * object. Each is null when its key is absent.
 */
using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Forecast
    {
        [JsonProperty("cloud_cover")]
        public int? CloudCover { get; set; }

        [JsonProperty("condition")]
        public string Condition { get; set; }

        [JsonProperty("dew_point_f")]
        public int? DewPointF { get; set; }

        [JsonProperty("humidity")]
        public int? Humidity { get; set; }

        [JsonProperty("obs_time")]
        public DateTime? ObsTime { get; set; }

        [JsonProperty("temp_f")]
        public int? TempF { get; set; }

        [JsonProperty("wind")]
        public Wind Wind { get; set; }
    }
}
