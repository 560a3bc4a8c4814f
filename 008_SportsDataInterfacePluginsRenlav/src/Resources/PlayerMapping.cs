/*
 * Loads a player table from a CSV file embedded in the assembly and serves lookups by player Id or
 * by Reference. A plain data class holds one CSV row. A static class reads the whole file into two
 * dictionaries on the first lookup. One dictionary maps Id to the row object. The other maps
 * Reference to Id, so a Reference lookup goes through both dictionaries. Every later call reuses
 * those dictionaries and returns the same instances.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SportsDataInterface.Plugins.RenlavanNba.Services;

namespace SportsDataInterface.Plugins.RenlavanNba.Resources
{
    /// <summary>
    /// One row of the embedded player CSV. Height and Weight are parsed to integers; every other
    /// column is kept as the raw text from the file.
    /// </summary>
    public class PlayerMapping
    {
        public string Id { get; set; }
        public string Status { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string AbbrName { get; set; }
        public int Height { get; set; }
        public int Weight { get; set; }
        public string Position { get; set; }
        public string PrimaryPosition { get; set; }
        public string JerseyNumber { get; set; }
        public string Birthdate { get; set; }
        public string Updated { get; set; }
        public string SrId { get; set; }
        public string Reference { get; set; }
        public string LeagueId { get; set; }
        public string TeamId { get; set; }
        public string TeamReference { get; set; }
        public string TeamMarket { get; set; }
        public string TeamName { get; set; }
    }

    /// <summary>
    /// Static cache of the player CSV. Both public lookups call InitMappings first, so the file is
    /// read on the first call, even when the id is null.
    /// </summary>
    internal static class PlayerMappings
    {
        /// <summary>
        /// Maps the Id column to its row. It stays null until the first lookup, and InitMappings
        /// tests this field to decide whether to load.
        /// </summary>
        private static Dictionary<string, PlayerMapping> _mappings;
        /// <summary>
        /// Maps the Reference column to the Id column. GetMappingFromNbaId uses it as the first
        /// step of a two-step lookup.
        /// </summary>
        private static Dictionary<string, string> _nbaIdMappings;

        /// <summary>
        /// Returns the cached row for an Id. Null, empty or unknown ids return null rather than
        /// throwing.
        /// </summary>
        public  static PlayerMapping GetMapping(string id)
        {
            InitMappings();

            if (string.IsNullOrEmpty(id))
                return null;

            return _mappings.ContainsKey(id) ? _mappings[id] : null;
        }

        /// <summary>
        /// Resolves a Reference value to an Id, then reuses GetMapping. For example, a row with
        /// Reference "X" and Id "Y" makes GetMappingFromNbaId("X") return the same object as
        /// GetMapping("Y").
        /// </summary>
        public static PlayerMapping GetMappingFromNbaId(string id)
        {
            InitMappings();

            return !string.IsNullOrEmpty(id) && _nbaIdMappings.ContainsKey(id) ? GetMapping(_nbaIdMappings[id]) : null;
        }

        private static void InitMappings()
        {
            // _mappings is assigned before any row is read, so if parsing throws partway through,
            // later calls see a non-null field and skip loading.
            if (_mappings != null)
                return;

            _mappings = new Dictionary<string, PlayerMapping>();
            _nbaIdMappings = new Dictionary<string, string>();

            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // The resource name must match the embedded CSV's namespace-qualified name exactly.
            using (var stream = assembly.GetManifestResourceStream("SportsDataInterface.Plugins.RenlavanNba.Resources.all_players.csv"))
            {
                using (var sr = new StreamReader(stream))
                {
                    // The first line is the header. Each field is later found by column name, so
                    // columns may appear in any order, but every named column must exist: a
                    // missing one makes IndexOf return -1 and the indexer throw.
                    var header = sr.ReadLine();
                    var headerFields = header.Split(',');

                    while (!sr.EndOfStream)
                    {
                        var line = sr.ReadLine();
                        // Splits on every comma with no quote handling, so no value may contain a
                        // comma. Height and Weight must be integer text, or int.Parse throws and
                        // stops the load.
                        var fields = line.Split(',');

                        //Map the info from the fields
                        var mapping = new PlayerMapping
                        {
                            Id = fields[Array.IndexOf(headerFields, "Id")],
                            Status = fields[Array.IndexOf(headerFields, "Status")],
                            FirstName = fields[Array.IndexOf(headerFields, "FirstName")],
                            LastName = fields[Array.IndexOf(headerFields, "LastName")],
                            AbbrName = fields[Array.IndexOf(headerFields, "AbbrName")],
                            Height = int.Parse(fields[Array.IndexOf(headerFields, "Height")]),
                            Weight = int.Parse(fields[Array.IndexOf(headerFields, "Weight")]),
                            Position = fields[Array.IndexOf(headerFields, "Position")],
                            PrimaryPosition = fields[Array.IndexOf(headerFields, "PrimaryPosition")],
                            JerseyNumber = fields[Array.IndexOf(headerFields, "JerseyNumber")],
                            Birthdate = fields[Array.IndexOf(headerFields, "Birthdate")],
                            Updated = fields[Array.IndexOf(headerFields, "Updated")],
                            SrId = fields[Array.IndexOf(headerFields, "SrId")],
                            Reference = fields[Array.IndexOf(headerFields, "Reference")],
                            LeagueId = fields[Array.IndexOf(headerFields, "LeagueId")],
                            TeamId = fields[Array.IndexOf(headerFields, "TeamId")],
                            TeamReference = fields[Array.IndexOf(headerFields, "TeamReference")],
                            TeamMarket = fields[Array.IndexOf(headerFields, "TeamMarket")],
                            TeamName = fields[Array.IndexOf(headerFields, "TeamName")]
                        };

                        // A repeated Id overwrites the earlier row, so the last row in the file
                        // wins.
                        _mappings[mapping.Id] = mapping;
                        // A repeated Reference also keeps only the last row's Id, even when that
                        // row has a different Id.
                        _nbaIdMappings[mapping.Reference] = mapping.Id;
                    }
                }
            }
        }
    }
}
