/*
 * One action inside PlayByPlayMessage.Actions. Unlike EventMessage, it carries player names and a
 * running player total, but no message id. It points to related actions through LinkedActionIds
 * and PreviousAction. Nullable fields such as team, person, official, coordinates and shot
 * distance stay null when absent. Plain int fields such as Success, Possession and the two scores
 * fall back to 0 instead, so a missing value cannot be told apart from a real zero.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities;

public class PlayByPlayEntry
{
    /// <summary>
    /// Action numbers of other entries in the same batch that are meant to be evaluated together
    /// with this one. It is null if the JSON omits the array.
    /// </summary>
    [JsonProperty("linkedActions")]
    public List<int> LinkedActionIds { get; set; }
    
    [JsonProperty("actionNumber")]
    public int ActionNumber { get; set; }
    
    [JsonProperty("clock")]
    public string Clock { get; set; }
    
    [JsonProperty("shotClock")]
    public string ShotClock { get; set; }
    
    [JsonProperty("timeActual")]
    public string TimeActual { get; set; }
    
    [JsonProperty("period")]
    public int Period { get; set; }
    
    [JsonProperty("periodNumber")]
    public int PeriodNumber { get; set; }
    
    [JsonProperty("periodType")]
    public string PeriodType { get; set; }
    
    [JsonProperty("teamId")]
    public int? TeamId { get; set; }
    
    [JsonProperty("teamTricode")]
    public string TeamTricode { get; set; }
    
    [JsonProperty("actionType")]
    public string ActionType { get; set; }
    
    [JsonProperty("success")]
    public int Success { get; set; }
    
    [JsonProperty("subType")]
    public string SubType { get; set; }
    
    [JsonProperty("descriptor")]
    public string Descriptor { get; set; }
    
    [JsonProperty("qualifiers")]
    public List<string> Qualifiers { get; set; }
    
    [JsonProperty("value")]
    public string Value { get; set; }
    
    [JsonProperty("previousAction")]
    public int? PreviousAction { get; set; }
    
    [JsonProperty("personId")]
    public int? PersonId { get; set; }
    
    [JsonProperty("name")]
    public string Name { get; set; }
    
    [JsonProperty("nameI")]
    public string NameI { get; set; }
    
    [JsonProperty("firstName")]
    public string FirstName { get; set; }
    
    [JsonProperty("familyName")]
    public string FamilyName { get; set; }
    
    /// <summary>
    /// X and Y are nullable, so actions with no court location deserialize as null instead of
    /// failing on a JSON null.
    /// </summary>
    [JsonProperty("x")]
    public float? X { get; set; }
    
    [JsonProperty("y")]
    public float? Y { get; set; }
    
    [JsonProperty("possession")]
    public int Possession { get; set; }
    
    [JsonProperty("area")]
    public string Area { get; set; }
    
    [JsonProperty("areaDetail")]
    public string AreaDetail { get; set; }
    
    [JsonProperty("side")]
    public string Side { get; set; }
    
    [JsonProperty("shotDistance")]
    public float? ShotDistance { get; set; }
    
    /// <summary>
    /// The score fields are plain ints, so an absent value reads as 0 instead of null.
    /// </summary>
    [JsonProperty("scoreHome")]
    public int ScoreHome { get; set; }
    
    [JsonProperty("scoreAway")]
    public int ScoreAway { get; set; }
    
    /// <summary>
    /// Nullable, so an entry without a running player total keeps null instead of 0.
    /// </summary>
    [JsonProperty("playerTotal")]
    public int? PlayerTotal { get; set; }
    
    [JsonProperty("description")]
    public string Description { get; set; }
    
    [JsonProperty("officialId")]
    public int? OfficialId { get; set; }
    
    [JsonProperty("edited")]
    public string Edited { get; set; }
}
