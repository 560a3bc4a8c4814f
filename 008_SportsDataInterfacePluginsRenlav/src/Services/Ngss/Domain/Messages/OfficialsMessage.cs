using System.Collections.Generic;
using Newtonsoft.Json;
using SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages;

/*
 * Emitted when official information changes. This is a built-alias message from the “editornote” 
 * value that is sent when a change occurs to the officials.
 */
public class OfficialsMessage : BaseMessage
{
    [JsonProperty("messageId")]
    public int MessageId { get; set; }
    
    [JsonProperty("gameId")]
    public string GameId { get; set; }
    
    /// <summary>
    /// Null when the field is absent. Check before iterating.
    /// </summary>
    [JsonProperty("officials")]
    public List<Official> Officials { get; set; }
}
