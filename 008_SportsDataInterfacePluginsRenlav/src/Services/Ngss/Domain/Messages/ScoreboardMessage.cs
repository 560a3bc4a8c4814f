using Newtonsoft.Json;
using SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages;

/*
 Emitted when a change to the game played clock occurs. Indicates resulting game status, score, and game status. 
 * You get these additional fields: game status, play clock, period number, period status, 
 * and period type plus the score attributes. This message type is a built-alias of several conditions. 
 * It is used when there are a significant number of attribute and value changes used to build the information 
 * contained in this message. We recommend using this type of message to render scoreboards.
 */
public class ScoreboardMessage :  BaseMessage
{
    [JsonProperty("gameId")]
    public string GameId { get; set; }
    
    [JsonProperty("status")]
    public string Status { get; set; }
    
    [JsonProperty("periodType")]
    public string PeriodType { get; set; }
    
    /// <summary>
    /// Period and PeriodNumber bind to separate feed fields.
    /// </summary>
    [JsonProperty("period")]
    public int Period { get; set; }
    
    [JsonProperty("periodNumber")]
    public int PeriodNumber { get; set; }
    
    [JsonProperty("periodStatus")]
    public string PeriodStatus { get; set; }
    
    [JsonProperty("clock")]
    public string Clock { get; set; }
    
    [JsonProperty("shotClock")]
    public string ShotClock { get; set; }

    /// <summary>
    /// No attribute here either, so "clockRunning" binds through case-insensitive name matching.
    /// </summary>
    public int ClockRunning { get; set; }
    
    [JsonProperty("attendance")]
    public int Attendance { get; set; }
    
    [JsonProperty("sellout")]
    public int Sellout { get; set; }
    
    /// <summary>
    /// The JSON names homeTeam and awayTeam map to Home and Away here. TeamsMessage uses "home" and
    /// "away" instead.
    /// </summary>
    [JsonProperty("homeTeam")]
    public TeamScore Home { get; set; }
    
    [JsonProperty("awayTeam")]
    public TeamScore Away { get; set; }
}
