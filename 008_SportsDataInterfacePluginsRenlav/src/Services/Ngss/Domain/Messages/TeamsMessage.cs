using Newtonsoft.Json;
using SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages;

/*
 * Emitted when team information changes. This is a built-alias message from the “editornote” value that is sent when a change occurs to the teams.
 */
public class TeamsMessage : BaseMessage
{
    [JsonProperty("messageId")]
    public int MessageId { get; set; }
    
    [JsonProperty("gameId")]
    public string GameId { get; set; }
    
    /// <summary>
    /// Feed keys here are "home" and "away", unlike ScoreboardMessage's "homeTeam" and "awayTeam".
    /// Keep each mapping as is.
    /// </summary>
    [JsonProperty("home")]
    public TeamInformation Home { get; set; }
    
    [JsonProperty("away")]
    public TeamInformation Away { get; set; }
}
