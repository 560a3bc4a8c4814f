/*
 * Common JSON envelope that every message class here derives from, holding the message type,
 * category and distribution host.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages;

// JSON Response of an NGSS stream
public class BaseMessage
{
    [JsonProperty("type")]
    public string MessageType { get; set; }

    /// <summary>
    /// Category text such as "play-by-play" parses as PlayByPlay, and an unrecognised name maps to
    /// Other.
    /// </summary>
    [JsonProperty("category")]
    [JsonConverter(typeof(MessageCategoryConverter))]
    public MessageCategory Category { get; set; }

    [JsonProperty("distributionHost")]
    public string DistributionHost { get; set; }
  
    /// <summary>
    /// Collects any JSON properties that no declared member binds.
    /// </summary>
    [JsonExtensionData]
    public IDictionary<string, JToken> AdditionalData { get; set; }
}
