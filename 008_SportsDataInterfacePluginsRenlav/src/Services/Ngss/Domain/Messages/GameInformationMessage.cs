using System;
using Newtonsoft.Json;
using SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages;

/*
 * Emitted when some static information communicated about the game. The information contained in
 * this message is helpful to determine ruleset (configuration of the court) and team references and orientation.
 */
public class GameInformationMessage : BaseMessage
{
    [JsonProperty("gameId")]
    public string GameId { get; set; }
    
    /// <summary>
    /// These times are nullable, so missing or null values bind to null instead of failing.
    /// </summary>
    [JsonProperty("gameTimeLocal")]
    public DateTime? GameTimeLocal { get; set; }
    
    [JsonProperty("gameTimeUTC")]
    public DateTime? GameTimeUTC { get; set; }
    
    [JsonProperty("gameTimeHome")]
    public DateTime? GameTimeHome { get; set; }
    
    [JsonProperty("gameTimeAway")]
    public DateTime? GameTimeAway { get; set; }
    
    /// <summary>
    /// Team ids are non-nullable, so a missing field leaves 0.
    /// </summary>
    [JsonProperty("homeId")]
    public int HomeTeamId { get; set; }
    
    [JsonProperty("awayId")]
    public int AwayTeamId { get; set; }
    
    [JsonProperty("arenaId")]
    public int ArenaId { get; set; }
    
    [JsonProperty("arenaName")]
    public string ArenaName { get; set; }
    
    [JsonProperty("arenaNickname")]
    public string ArenaNickname { get; set; }
    
    [JsonProperty("arenaCode")]
    public string ArenaCode { get; set; }
    
    [JsonProperty("timezone")]
    public string TimeZone { get; set; }
    
    /// <summary>
    /// Stays null when the message carries no ruleset.
    /// </summary>
    [JsonProperty("ruleset")]
    public RuleSet RuleSet { get; set; }
}
