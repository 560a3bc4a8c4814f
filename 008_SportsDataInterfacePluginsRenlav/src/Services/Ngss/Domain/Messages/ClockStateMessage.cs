using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages;

/*
 * Emitted where there is a change of state in the game played clock. When emitted, a clockRunning value 
 * is provided indicating the clock state (0=stopped, 1=running). This message can be used as 
 * a replacement for “event-method” stop and start notifications. 
 * Note that when the clock start, you will still need to test if it is a tip off or free
 * throw to determine if the game is live or blocked capturing game time.
 */
public class ClockStateMessage : BaseMessage
{
    [JsonProperty("gameId")]
    public string GameId { get; set; }
    
    [JsonProperty("periodType")]
    public string PeriodType { get; set; }
    
    /// <summary>
    /// PeriodNumber and Period bind to separate feed fields and are not derived from each other.
    /// </summary>
    [JsonProperty("periodNumber")]
    public int PeriodNumber { get; set; }
    
    [JsonProperty("period")]
    public int Period { get; set; }
    
    [JsonProperty("clock")]
    public string Clock { get; set; }
    
    [JsonProperty("shotClock")]
    public string ShotClock { get; set; }

    /// <summary>
    /// This property has no attribute. Newtonsoft matches names case-insensitively, so
    /// "clockRunning" still binds. Here 0 means stopped and 1 means running.
    /// </summary>
    public int ClockRunning { get; set; }
}
