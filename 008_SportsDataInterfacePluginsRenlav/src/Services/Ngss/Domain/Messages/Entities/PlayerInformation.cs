/*
 * One player's roster entry as read from JSON, with the numeric stats nested in a Statistics
 * object. Starter is an int rather than a bool. The status, not-playing reason and description are
 * free text. JerseyNum is a string, so a value sent as text, such as "00", keeps its exact form.
 */
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities;

public class PlayerInformation
{
    [JsonProperty("personId")]
    public int PersonId { get; set; }
    
    [JsonProperty("name")]
    public string Name { get; set; }
    
    [JsonProperty("firstName")]
    public string FirstName { get; set; }
    
    [JsonProperty("familyName")]
    public string FamilyName { get; set; }
    
    [JsonProperty("jerseyNum")]
    public string JerseyNum { get; set; }
    
    [JsonProperty("position")]
    public string Position { get; set; }
    
    [JsonProperty("starter")]
    public int Starter { get; set; }
    
    [JsonProperty("status")]
    public string Status { get; set; }
    
    [JsonProperty("notPlayingReason")]
    public string NotPlayingReason { get; set; }
    
    [JsonProperty("notPlayingDescription")]
    public string NotPlayingDescription { get; set; }
    
    [JsonProperty("rosterPosition")]
    public string RosterPosition { get; set; }
    
    [JsonProperty("statistics")]
    public Statistics Statistics { get; set; }
}
