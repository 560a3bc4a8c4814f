using Newtonsoft.Json;
using SportsDataInterface.Domain.Sports.Common.Managers;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Domain.Sports.Common.Projects
{
    /// <summary>
    /// Override values are kept by name. An empty value means no override, so GetValue returns the
    /// same empty string for an empty value and for a missing name.
    /// </summary>
    public class RosterOverrideCollection
    {
        [JsonProperty("rosterName")]
        public string RosterName { get; set; } = string.Empty;

        [JsonProperty("entityId")]
        public string EntityId { get; set; } = string.Empty;

        /// <summary>
        /// Getter-only; Newtonsoft.Json fills this existing list when reading.
        /// </summary>
        [JsonProperty("overrides")]
        public List<RosterOverride> Overrides { get; } = new List<RosterOverride>();

        /// <summary>
        /// Adds a value to the overrides list. This method will assume null/empty strings are being
        /// added to persist data and will do nothing instead.
        /// </summary>
        /// <param name="name">The name of the value (such as "StarterNumber")</param>
        /// <param name="value">The value. Null/Empty strings not allowed.</param>
        public void AddValue(string name, string value)
        {
            if (string.IsNullOrEmpty(value))
                return;

            // There is no check for an existing name, so duplicates can be added. GetValue and
            // UpdateValue then act on the first match.
            Overrides.Add(new RosterOverride() { Name = name, Value = value });
        }

        /// <summary>
        /// Updates a value in the overrides list. Since user may have deleted a value from the roster,
        /// this method removes such overrides for the roster. 
        /// </summary>
        /// <param name="name">The name of the value (such as "StarterNumber")</param>
        /// <param name="value">The value. Null/Empty strings allowed, in which case the override is removed.</param>
        public void UpdateValue(string name, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Removes every entry with this name, including duplicates.
                Overrides.RemoveAll(x => x.Name == name);
            }
            else
            {
                var def = Overrides.FirstOrDefault(x => x.Name == name);

                if (def == null)
                {
                    def = new RosterOverride() { Name = name };
                    Overrides.Add(def);
                }

                def.Value = value;
            }
        }

        public string GetValue(string name)
        {
            var item = Overrides.Find(x => x.Name == name);
            return item?.Value ?? string.Empty;
        }
    }

    public class RosterOverride
    {
        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;

        [JsonProperty("value")]
        public string Value { get; set; } = string.Empty;
    }
}
