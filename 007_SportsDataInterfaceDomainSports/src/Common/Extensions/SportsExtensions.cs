/*
 * Resolves player and team display values with roster overrides applied, always through the
 * RosterManager singleton. IsJerseyAliasMatch fetches a player's override entity directly. Each
 * GetProperty overload maps a property name to a key and to the entity's own value, then passes
 * both to GetTeamOverride or GetPlayerOverride. Null entities and names outside each switch yield
 * null.
 */
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;

namespace SportsDataInterface.Domain.Sports.Common.Extensions
{
    public static class SportsExtensions
    {
        /// <summary>
        /// The base jersey is replaced by the override "Jersey" and then by the override "Alias",
        /// each only when non-empty, so Alias wins when both exist. Unless forceExactMatch is set,
        /// numeric strings also match by value: "07" against "7" parses to 7 on both sides and
        /// returns true.
        /// </summary>
        public static bool IsJerseyAliasMatch(this IPlayer player, string jerseyNumber, bool forceExactMatch = false)
        {
            string value = player.Metadata.JerseyNumber;
            var rosterOverride = RosterManager.Instance.GetRosterEntityOverrides(player.RosterName, player.RosterId);
            if (rosterOverride != null)
            {
                // Check for an overridden jersey number and then an overridden alias
                // as they have higher priority over the base values
                SetValue(ref value, rosterOverride.GetValue("Jersey"));
                SetValue(ref value, rosterOverride.GetValue("Alias"));
            }

            // Is an exact match, just return true
            if (value == jerseyNumber)
                return true;

            // If exact matches are required return false
            if (forceExactMatch)
                return false;

            // Try parsing as integers and test those
            if (!int.TryParse(value, out int parsedValue))
                return false;
            // Both sides must parse, so a non-numeric jersey such as "12A" can match only through
            // the exact string test above.
            if (!int.TryParse(jerseyNumber, out int parsedJerseyNumber))
                return false;

            // Return if they are equal
            return (parsedValue == parsedJerseyNumber);
        }

        /// <summary>
        /// Null or empty overrides keep the current value, so the two calls above layer without
        /// clearing each other.
        /// </summary>
        private static void SetValue(ref string value, string newValue)
        {
            if (!string.IsNullOrEmpty(newValue))
                value = newValue;
        }

        /// <summary>
        /// Team metadata uses different field names, so each key is paired with its own source:
        /// Hometown with Market, Nickname with Name, and CityCode with Alias.
        /// </summary>
        public static string GetProperty(this ITeam team, string propertyName)
        {
            // Handle null
            if (team == null) return null;

            // Initialize
            var rosterManager = RosterManager.Instance;

            // Try to get as an override first
            switch (propertyName)
            {
                case "Hometown":
                    return rosterManager.GetTeamOverride(team, "Hometown", team.Metadata.Market);
                case "Nickname":
                    return rosterManager.GetTeamOverride(team, "Nickname", team.Metadata.Name);
                case "CityCode":
                    return rosterManager.GetTeamOverride(team, "CityCode", team.Metadata.Alias);

            }

            // Default to null
            return null;
        }

        /// <summary>
        /// nameof yields the plain strings "Hometown", "Nickname" and "CityCode", which are the
        /// same keys the ITeam overload passes.
        /// </summary>
        public static string GetProperty(this IRosterTeam team, string propertyName)
        {
            // Handle null
            if (team == null) return null;

            // Initialize
            var rosterManager = RosterManager.Instance;

            // Try to get as an override first
            switch (propertyName)
            {
                case nameof(team.Hometown):
                    return rosterManager.GetTeamOverride(team, nameof(team.Hometown), team.Hometown);
                case nameof(team.Nickname):
                    return rosterManager.GetTeamOverride(team, nameof(team.Nickname), team.Nickname);
                case nameof(team.CityCode):
                    return rosterManager.GetTeamOverride(team, nameof(team.CityCode), team.CityCode);

            }

            // Default to null
            return null;
        }

        /// <summary>
        /// nameof(player.Metadata.FirstName) evaluates to "FirstName", the last identifier only.
        /// "Jersey" is the key IsJerseyAliasMatch reads from the override entity, and
        /// PlayerPositionCompare calls this overload with PrimaryPosition and Position.
        /// </summary>
        public static string GetProperty(this IPlayer player, string propertyName)
        {
            // Handle null
            if (player == null) return null;

            // Initialize
            var rosterManager = RosterManager.Instance;

            // Try to get as an override first
            switch (propertyName)
            {
                case nameof(player.Metadata.FirstName):
                    return rosterManager.GetPlayerOverride(player, nameof(player.Metadata.FirstName), player.Metadata.FirstName);
                case nameof(player.Metadata.LastName):
                    return rosterManager.GetPlayerOverride(player, nameof(player.Metadata.LastName), player.Metadata.LastName);
                case "Jersey":
                    return rosterManager.GetPlayerOverride(player, "Jersey", player.Metadata.JerseyNumber);
                case nameof(player.Position):
                    return rosterManager.GetPlayerOverride(player, nameof(player.Position), player.Position);
                case nameof(player.PrimaryPosition):
                    return rosterManager.GetPlayerOverride(player, nameof(player.PrimaryPosition), player.PrimaryPosition);

            }

            // Default to null
            return null;
        }

        /// <summary>
        /// Uses the same keys as the IPlayer overload, but the values come from the roster player's
        /// own fields instead of Metadata.
        /// </summary>
        public static string GetProperty(this IRosterPlayer player, string propertyName)
        {
            // Handle null
            if (player == null) return null;

            // Initialize
            var rosterManager = RosterManager.Instance;

            // Try to get as an override first
            switch (propertyName)
            {
                case nameof(player.FirstName):
                    return rosterManager.GetPlayerOverride(player, nameof(player.FirstName), player.FirstName);
                case nameof(player.LastName):
                    return rosterManager.GetPlayerOverride(player, nameof(player.LastName), player.LastName);
                case "Jersey":
                    return rosterManager.GetPlayerOverride(player, "Jersey", player.JerseyNumber);
                case nameof(player.Position):
                    return rosterManager.GetPlayerOverride(player, nameof(player.Position), player.Position);
                case nameof(player.PrimaryPosition):
                    return rosterManager.GetPlayerOverride(player, nameof(player.PrimaryPosition), player.PrimaryPosition);

            }

            // Default to null
            return null;
        }
    }
}
