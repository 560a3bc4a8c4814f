/*
 * Holds two fixed lookup tables for teams: one from text ids to hometown, nickname and city code,
 * and one from numeric-text ids to those text ids. Both tables are built in code on the first
 * lookup and kept in static fields. A lookup by numeric id translates the key through the second
 * table and then calls the text-id lookup. That lookup writes the key into the cached object's Id
 * before returning it. Callers therefore share and modify the same TeamMapping instances.
 */
using System.Collections.Generic;
using SportsDataInterface.Plugins.RenlavanNba.Services;

namespace SportsDataInterface.Plugins.RenlavanNba.Resources
{
    /// <summary>
    /// Both public methods call InitMappings before using the dictionaries, so callers need no
    /// setup step.
    /// </summary>
    internal static class TeamMappings
    {
        /// <summary>
        /// Text team id to TeamMapping. The key is not stored in the object when it is built;
        /// GetMapping copies it into Id.
        /// </summary>
        private static Dictionary<string, TeamMapping> _mappings;
        /// <summary>
        /// Numeric-text team id to the text id used as the key of _mappings.
        /// </summary>
        private static Dictionary<string, string> _nbaIdMappings;

        /// <summary>
        /// Returns the cached TeamMapping for a text id, with Id set to that id. Null, empty or
        /// unknown ids return null.
        /// </summary>
        public static TeamMapping GetMapping(string id)
        {
            InitMappings();

            if (string.IsNullOrEmpty(id))
                return null;

            // TryGetValue does the lookup in one step and leaves found null when the key is
            // missing.
            var mapping = _mappings.TryGetValue(id, out TeamMapping found) ? found : null;

            // This writes to the shared instance stored in the dictionary, not a copy. Every
            // caller holding that team's object sees the same Id. Objects never returned by
            // GetMapping keep the default empty Id.
            if (mapping != null)
                mapping.Id = id;

            return mapping;
        }

        /// <summary>
        /// Trace: "1610612763" maps to "583eca88-fb46-11e1-82cb-f4ce4684ea4c". GetMapping then
        /// returns Memphis, Grizzlies, MEM, with Id set to that text id. An unknown or empty
        /// numeric id returns null without touching _mappings.
        /// </summary>
        public static TeamMapping GetMappingFromNbaId(string id)
        {
            InitMappings();

            // The null check and ContainsKey run before the indexer, so a missing key returns null
            // instead of throwing KeyNotFoundException.
            return string.IsNullOrEmpty(id) || !_nbaIdMappings.ContainsKey(id) ? null : GetMapping(_nbaIdMappings[id]);
        }

        /// <summary>
        /// Each dictionary has its own null check, so each is built at most once, independently of
        /// the other.
        /// </summary>
        private static void InitMappings()
        {
            // A collection initializer calls Add for each entry, so a duplicated key would throw
            // when the table is built.
            if (_mappings == null)
            {
                // CityCode values are not a fixed length: "GS", "NO" and "SA" have two letters and
                // "UTAH" has four, so callers should not assume three characters.
                _mappings = new Dictionary<string, TeamMapping>
                {
                    { "583ecb8f-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Atlanta", Nickname = "Hawks", CityCode = "ATL" }},
                    { "583eccfa-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Boston", Nickname = "Celtics", CityCode = "BOS" }},
                    { "583ec9d6-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Brooklyn", Nickname = "Nets", CityCode = "BRK" }},
                    { "583ec97e-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Charlotte", Nickname = "Hornets", CityCode = "CHA" }},
                    { "583ec5fd-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Chicago", Nickname = "Bulls", CityCode = "CHI" }},
                    { "583ec773-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Cleveland", Nickname = "Cavaliers", CityCode = "CLE" }},
                    { "583ecf50-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Dallas", Nickname = "Mavericks", CityCode = "DAL" }},
                    { "583ed102-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Denver", Nickname = "Nuggets", CityCode = "DEN" }},
                    { "583ec928-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Detroit", Nickname = "Pistons", CityCode = "DET" }},
                    { "583ec825-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Golden State", Nickname = "Warriors", CityCode = "GS" }},
                    { "583ecb3a-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Houston", Nickname = "Rockets", CityCode = "HOU" }},
                    { "583ec7cd-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Indiana", Nickname = "Pacers", CityCode = "IND" }},
                    { "583ecdfb-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Los Angeles", Nickname = "Clippers", CityCode = "LAC" }},
                    { "583ecae2-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Los Angeles", Nickname = "Lakers", CityCode = "LAL" }},
                    { "583eca88-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Memphis", Nickname = "Grizzlies", CityCode = "MEM" }},
                    { "583ecea6-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Miami", Nickname = "Heat", CityCode = "MIA" }},                      
                    { "583ecefd-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Milwaukee", Nickname = "Bucks", CityCode = "MIL" }},
                    { "583eca2f-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Minnesota", Nickname = "Timberwolves", CityCode = "MIN" }},
                    { "583ecc9a-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "New Orleans", Nickname = "Pelicans", CityCode = "NO" }},                      
                    { "583ec70e-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "New York", Nickname = "Knicks", CityCode = "NYK" }},
                    { "583ecfff-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Oklahoma City", Nickname = "Thunder", CityCode = "OKC" }},
                    { "583ed157-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Orlando", Nickname = "Magic", CityCode = "ORL" }},
                    { "583ec87d-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Philadelphia", Nickname = "76ers", CityCode = "PHI" }},
                    { "583ecfa8-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Phoenix", Nickname = "Suns", CityCode = "PHX" }},
                    { "583ed056-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Portland", Nickname = "Trail Blazers", CityCode = "POR" }},
                    { "583ed0ac-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Sacramento", Nickname = "Kings", CityCode = "SAC" }},
                    { "583ecd4f-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "San Antonio", Nickname = "Spurs", CityCode = "SA" }},
                    { "583ecda6-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Toronto", Nickname = "Raptors", CityCode = "TOR" }},
                    { "583ece50-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Utah", Nickname = "Jazz", CityCode = "UTAH" }},
                    { "583ec8d4-fb46-11e1-82cb-f4ce4684ea4c", new TeamMapping { Hometown = "Washington", Nickname = "Wizards", CityCode = "WSH" }}
                };

            }

            // Every value in this table must be a key of _mappings; otherwise GetMappingFromNbaId
            // passes the value to GetMapping and gets null.
            if (_nbaIdMappings == null)
            {
                // Keys are kept as strings, so callers pass the numeric id as text, not as a
                // number.
                _nbaIdMappings = new Dictionary<string, string>
                {
                    {"1610612763", "583eca88-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612740", "583ecc9a-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612742", "583ecf50-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612745", "583ecb3a-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612759", "583ecd4f-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612758", "583ed0ac-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612756", "583ecfa8-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612746", "583ecdfb-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612744", "583ec825-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612747", "583ecae2-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612743", "583ed102-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612750", "583eca2f-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612760", "583ecfff-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612762", "583ece50-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612757", "583ed056-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612749", "583ecefd-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612739", "583ec773-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612741", "583ec5fd-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612754", "583ec7cd-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612765", "583ec928-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612748", "583ecea6-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612737", "583ecb8f-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612764", "583ec8d4-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612753", "583ed157-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612766", "583ec97e-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612738", "583eccfa-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612755", "583ec87d-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612752", "583ec70e-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612751", "583ec9d6-fb46-11e1-82cb-f4ce4684ea4c" },
                    {"1610612761", "583ecda6-fb46-11e1-82cb-f4ce4684ea4c" }
                };
            }
        }
    }

    /// <summary>
    /// Plain holder for one team's display names. Instances live in the static table and are shared
    /// by every caller.
    /// </summary>
    internal class TeamMapping
    {
        /// <summary>
        /// Starts empty and is filled only when GetMapping returns the object.
        /// </summary>
        public string Id { get; set; } = string.Empty;
        /// <summary>
        /// The string.Empty defaults mean unset names read as empty text rather than null.
        /// </summary>
        public string Hometown { get; set; } = string.Empty;
        public string Nickname { get; set; } = string.Empty;
        public string CityCode { get; set; } = string.Empty;
    }
}
