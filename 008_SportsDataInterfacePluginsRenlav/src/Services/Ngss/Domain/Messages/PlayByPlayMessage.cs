using System.Collections.Generic;
using Newtonsoft.Json;
using SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages;

/*
 * Emitted when a batch of play-by-play events are occurring that relate to one or more events. This is 
 * generally an event and other events that are linked and should be evaluated together in your processing. 
 * Recommended for partners that prefer to accept a resulting block of data that includes a mainline event 
 * and the resulting actions from the event such as the event details and the resulting personal foul, 
 * technical foul, turnover, etc.
 */
public class PlayByPlayMessage : BaseMessage
{
    [JsonProperty("gameId")]
    public string GameId { get; set; }
    
    /// <summary>
    /// Entries in one message are meant to be evaluated together. An entry's LinkedActionIds refer
    /// to other actionNumbers.
    /// </summary>
    [JsonProperty("actions")]
    public List<PlayByPlayEntry> Actions { get; set; }
}
