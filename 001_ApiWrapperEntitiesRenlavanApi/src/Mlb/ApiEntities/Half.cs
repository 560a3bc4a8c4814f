/*
 * One half of an inning: its events, a weather snapshot, and the "half" key's string, bound to a
 * property named Text.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Half
    {
        [JsonProperty("events")]
        public List<Event> Events { get; set; }

        [JsonProperty("half")]
        public string Text { get; set; }

        [JsonProperty("weather")]
        public Weather Weather { get; set; }
    }
}
