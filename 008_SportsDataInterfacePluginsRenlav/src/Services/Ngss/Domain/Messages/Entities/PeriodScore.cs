/*
 * Points one team scored in one period, identified by the period number and the period type.
 */
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities;

public class PeriodScore
{
    [JsonProperty("periodNumber")]
    public int PeriodNumber { get; set; }
    
    [JsonProperty("periodType")]
    public string PeriodType { get; set; }
    
    [JsonProperty("score")]
    public int Score { get; set; }
}
