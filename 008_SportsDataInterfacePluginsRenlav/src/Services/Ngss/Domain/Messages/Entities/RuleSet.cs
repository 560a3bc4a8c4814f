/*
 * Game rule configuration carried in GameInformationMessage.RuleSet: period counts and lengths,
 * shot clock, official and player counts, foul limits, and court and zone ids. Most switches are
 * ints used as flags, and UseCoachChallenge is the only bool.
 */
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities;

public class RuleSet
{
    [JsonProperty("rulesetId")]
    public int RuleSetId { get; set; }
    
    [JsonProperty("rulesetName")]
    public string RuleSetName { get; set; }
    
    [JsonProperty("numberOfRegulationPeriods")]
    public int NumberOfRegulationPeriods { get; set; }
    
    [JsonProperty("periodLengthRegulation")]
    public int PeriodLengthRegulation { get; set; }
    
    [JsonProperty("periodLengthOvertime")]
    public int PeriodLengthOvertime { get; set; }
    
    [JsonProperty("shotClockLength")]
    public int ShotClockLength { get; set; }
    
    /// <summary>
    /// This key and the next two are written in all lowercase, unlike the camelCase keys around
    /// them, and the attribute string is what decides which JSON key binds.
    /// </summary>
    [JsonProperty("doesjumpballalter")]
    public int DoesJumpBallAlter { get; set; }
    
    [JsonProperty("hasofficialjersey")]
    public int HasOfficialJersey { get; set; }
    
    [JsonProperty("hasdeadballrebouds")]
    public int HasDeadBallRebounds { get; set; }
    
    [JsonProperty("numberOfOfficials")]
    public int NumberOfOfficials { get; set; }
    
    [JsonProperty("numberOfPlayers")]
    public int NumberOfPlayers { get; set; }
    
    [JsonProperty("maxFoulsPlayer")]
    public int MaxFoulsPlayer { get; set; }
    
    /// <summary>
    /// Regulation and overtime periods have separate team foul limits.
    /// </summary>
    [JsonProperty("teamFoulPenaltyLimitRegular")]
    public int TeamFoulPenaltyLimitRegular { get; set; }
    
    [JsonProperty("teamFoulPenaltyLimitOvertime")]
    public int TeamFoulPenaltyLimitOvertime { get; set; }
    
    [JsonProperty("courtConfigurationId")]
    public int CourtConfigurationId { get; set; }
    
    [JsonProperty("simpleZoneId")]
    public int SimpleZoneId { get; set; }
    
    [JsonProperty("detailZoneId")]
    public int DetailZoneId { get; set; }
    
    [JsonProperty("useFibaFoulBonusRules")]
    public int UseFibaFoulBonusRules { get; set; }
    
    [JsonProperty("useCoachChallenge")]
    public bool UseCoachChallenge { get; set; }
    
    /// <summary>
    /// Typed as object, so Newtonsoft.Json stores a JToken for an object or array and a primitive
    /// value otherwise. Callers must check the shape themselves before using it.
    /// </summary>
    [JsonProperty("timeouts")]
    public object Timeouts { get; set; }
}
