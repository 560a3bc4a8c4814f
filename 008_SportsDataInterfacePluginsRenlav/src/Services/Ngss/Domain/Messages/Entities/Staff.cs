/*
 * Newtonsoft.Json entity for one staff entry. It maps personId, name, firstName, familyName and
 * role; personId must be a JSON integer.
 */
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities
{
    public class Staff
    {
        [JsonProperty("personId")]
        public int PersonId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("familyName")]
        public string FamilyName { get; set; }

        [JsonProperty("role")]
        public string Role { get; set; }
    }
}
