/*
 * One game official, an item of OfficialsMessage.Officials. PersonId is a plain int, so a missing
 * personId leaves 0, and the jersey number is kept as a string.
 */
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities;

public class Official
{
    [JsonProperty("jerseyNum")]
    public string JerseyNum { get; set; }
    
    [JsonProperty("assignment")]
    public string Assignment { get; set; }
    
    [JsonProperty("personId")]
    public int PersonId { get; set; }
    
    [JsonProperty("name")]
    public string Name { get; set; }
    
    [JsonProperty("nameI")]
    public string NameI { get; set; }
    
    [JsonProperty("firstName")]
    public string FirstName { get; set; }
    
    [JsonProperty("familyName")]
    public string FamilyName { get; set; }
}
