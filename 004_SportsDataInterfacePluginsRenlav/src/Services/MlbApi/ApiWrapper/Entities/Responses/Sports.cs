/*
 * Sports list response. SportObjects starts empty, so a missing "sports" array enumerates as zero
 * entries.
 */
using Newtonsoft.Json;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities;
using System.Collections.Generic;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.Responses
{
    public class Sports : JsonBase
    {
        [JsonProperty("sports")]
        public List<Sport> SportObjects { get; set; } = new List<Sport>();
    }
}
