using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Entities.RenlavanReports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Mapping
{
    /// <summary>
    /// Maps report columns to token mappings loaded lazily from an embedded XML resource, and
    /// resolves roster players or teams from rows through columns flagged as primary ids.
    /// </summary>
    public class ColumnMapper
    {
        private string _mappingsPath;
        private string _rosterName;
        private Dictionary<string, ColumnMapping> _idMappings = null;
        private Dictionary<string, ColumnMapping> _tokenNameMappings = null;
        private Dictionary<string, string> _primaryPlayerColumnIds = new Dictionary<string, string>();
        private Dictionary<string, string> _primaryTeamColumnIds = new Dictionary<string, string>();

        public ColumnMapper(string rosterName, string mappingsPath)
        {
            _rosterName = rosterName;
            _mappingsPath = mappingsPath;
        }

        /// <summary>
        /// Reverse lookup by provider name; when several columns share a provider, whichever the
        /// dictionary enumerates first wins. Returns null when none match.
        /// </summary>
        public string GetPrimaryPlayerColumnId(string providerName)
        {
            foreach (var p in _primaryPlayerColumnIds)
            {
                if (p.Value == providerName)
                {
                    return p.Key;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first roster player found through any primary player column, in report
        /// column order, or null.
        /// </summary>
        public IRosterPlayer GetPlayerFromRow(ReportResult reportResult, ReportRow row)
        {
            foreach (var column in reportResult.Columns)
            {
                if (_primaryPlayerColumnIds.TryGetValue(column.Id, out string providerName))
                {
                    // Skip plus FirstOrDefault yields null instead of throwing when the row has
                    // fewer cells than the column index.
                    if (row.Cells.Skip(column.Index).FirstOrDefault() is ReportCell cell)
                    {
                        if (RosterManager.Instance.GetPlayerFromProvider<IRosterPlayer>(_rosterName, providerName, cell.Value) is IRosterPlayer player)
                        {
                            return player;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first row, in row order, whose primary player cell equals the player's id
        /// for that column's provider, or null.
        /// </summary>
        public ReportRow GetRowFromPlayer(ReportResult reportResult, IRosterPlayer player)
        {
            var columns = reportResult.Columns.ToArray();

            // Find all columns mapped to a primary player provider...
            var primaryPlayerColumns = new List<ReportColumn>();

            // Create a mapping of just the player's providers...
            var playerProviderMappings = new Dictionary<string, string>();
            foreach (var provider in player.Providers)
            {
                // Add throws if the player lists the same provider name twice.
                playerProviderMappings.Add(provider.ProviderName, provider.Id);
            }

            // Find all primary player provider columns...
            foreach (var column in columns)
            {
                if (_primaryPlayerColumnIds.ContainsKey(column.Id))
                {
                    primaryPlayerColumns.Add(column);
                }
            }

            // Iterate all report result rows...
            foreach (var row in reportResult.Rows)
            {
                // Iterate all primary player provider columns...
                foreach (var column in primaryPlayerColumns)
                {
                    string primaryPlayerProvider = _primaryPlayerColumnIds[column.Id];

                    // See if we have a player in our row with a player provider that matches one of our primary player providers...
                    if (playerProviderMappings.TryGetValue(primaryPlayerProvider, out string primaryPlayerProviderId))
                    {
                        // Unlike the player lookup above, a missing cell is not checked here, so a
                        // short row throws on cell.Value.
                        var cell = row.Cells.Skip(column.Index).FirstOrDefault();

                        if (cell.Value == primaryPlayerProviderId)
                        {
                            // We found a row with a player that matches our input player...
                            return row;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same as GetPlayerFromRow but for teams through primary team columns.
        /// </summary>
        public IRosterTeam GetTeamFromRow(ReportResult reportResult, ReportRow row)
        {
            foreach (var column in reportResult.Columns)
            {
                if (_primaryTeamColumnIds.TryGetValue(column.Id, out string providerName))
                {
                    if (row.Cells.Skip(column.Index).FirstOrDefault() is ReportCell cell)
                    {
                        if (RosterManager.Instance.GetTeamFromProvider<IRosterTeam>(_rosterName, providerName, cell.Value) is IRosterTeam team)
                        {
                            return team;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first row whose primary team cell equals the team's id for that column's
        /// provider, or null.
        /// </summary>
        public ReportRow GetRowFromTeam(ReportResult reportResult, IRosterTeam team)
        {
            var columns = reportResult.Columns.ToArray();

            // Find all columns mapped to a primary team provider...
            var primaryTeamColumns = new List<ReportColumn>();

            // Create a mapping of just the team's providers...
            var teamProviderMappings = new Dictionary<string, string>();
            foreach (var provider in team.Providers)
            {
                // Add throws if the team lists the same provider name twice.
                teamProviderMappings.Add(provider.ProviderName, provider.Id);
            }

            // Find all primary team provider columns...
            foreach (var column in columns)
            {
                if (_primaryTeamColumnIds.ContainsKey(column.Id))
                {
                    primaryTeamColumns.Add(column);
                }
            }

            // Iterate all report result rows...
            foreach (var row in reportResult.Rows)
            {
                // Iterate all primary team provider columns...
                foreach (var column in primaryTeamColumns)
                {
                    string primaryTeamProvider = _primaryTeamColumnIds[column.Id];

                    // See if we have a team in our row with a team provider that matches one of our primary team providers...
                    if (teamProviderMappings.TryGetValue(primaryTeamProvider, out string primaryTeamProviderId))
                    {
                        // A missing cell is not checked here, so a short row throws on cell.Value.
                        var cell = row.Cells.Skip(column.Index).FirstOrDefault();

                        if (cell.Value == primaryTeamProviderId)
                        {
                            // We found a row with a team that matches our input team...
                            return row;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the XML mapping for a column, or builds one from the column's own fields and
        /// caches it so later id and token lookups find it.
        /// </summary>
        public ColumnMapping GetMapping(Column column)
        {
            InitMappings();

            if (!_idMappings.TryGetValue(column.Id, out ColumnMapping mapping))
            {
                mapping = new ColumnMapping()
                {
                    Id = column.Id,
                    Type = column.Type,
                    Name = column.Name,
                    Format = column.Format,
                    Key = column.Key,
                    Abbreviation = column.Abbreviation,
                    TokenName = GetSafeTokenName(column)
                };

                _idMappings.Add(column.Id, mapping);

                if (!string.IsNullOrEmpty(mapping.TokenName))
                {
                    // Indexer, not Add: a generated token name may overwrite an existing mapping
                    // with the same name. Empty names are not registered.
                    _tokenNameMappings[mapping.TokenName] = mapping;
                }
            }

            return mapping;
        }

        public ColumnMapping GetMappingById(string columnId)
        {
            InitMappings();

            if (_idMappings.TryGetValue(columnId, out ColumnMapping mapping))
            {
                return mapping;
            }
            else return null;
        }

        public ColumnMapping GetMappingByTokenName(string tokenName)
        {
            InitMappings();

            if (_tokenNameMappings.TryGetValue(tokenName, out ColumnMapping mapping))
            {
                return mapping;
            }
            else return null;
        }

        /// <summary>
        /// True when any of the ids is a primary player or team column, so rows can be tied back to
        /// the roster.
        /// </summary>
        public bool Validate(IEnumerable<string> columnIds)
        {
            // The primary id tables are only filled by InitMappings, so it must run before they
            // are read.
            InitMappings();

            foreach (var columnId in columnIds)
            {
                if (_primaryPlayerColumnIds.ContainsKey(columnId))
                {
                    return true;
                }

                if (_primaryTeamColumnIds.ContainsKey(columnId))
                {
                    return true;
                }
            }

            return false;
        }

        // P R I V A T E   M E T H O D S

        private void InitMappings()
        {
            // Loads once; after this, _idMappings is non-null and later calls return immediately.
            if (_idMappings != null)
            {
                return;
            }

            _idMappings = new Dictionary<string, ColumnMapping>();
            _tokenNameMappings = new Dictionary<string, ColumnMapping>();

            // The dictionaries are assigned before the lock, so a concurrent caller can see them
            // non-null but still empty.
            lock (_idMappings)
            {
                // Deserialize the column mappings from our embedded XML resource...
                var assembly = Assembly.GetExecutingAssembly();
                using (var stream = assembly.GetManifestResourceStream($"SportsDataInterface.Plugins.RenlavanReports.Resources.{_mappingsPath}"))
                {
                    stream.Position = 0;

                    using (var xml = new XmlTextReader(stream))
                    {
                        var deserializer = new XmlSerializer(typeof(ColumnMappings));

                        xml.Normalization = false; // NOTE: WE MUST PREVENT NORMALIZATION HERE OR IT WILL INADVERTENTLY TRIM WHITESPACE OFF THE TITLE TOKENS!

                        var mappings = deserializer.Deserialize(xml) as ColumnMappings;

                        // Dict of token names...
                        var tokenNames = mappings.Column.Select(x => x.TokenName).Distinct();

                        // Every token name must be unique, because _tokenNameMappings keys on it.
                        if (mappings.Column.Count != tokenNames.Count())
                        {
                            throw new InvalidOperationException("Duplicate token names");
                        }

                        foreach (var mapping in mappings.Column)
                        {
                            _idMappings[mapping.Id] = mapping;
                            _tokenNameMappings[mapping.TokenName] = mapping;

                            // Store columns that have ids pointing to our roster players...
                            if (mapping.IsPrimaryPlayerId)
                            {
                                _primaryPlayerColumnIds[mapping.Id] = mapping.IdProviderName;
                            }

                            // Store columns that have ids pointing to our roster teams...
                            if (mapping.IsPrimaryTeamId)
                            {
                                _primaryTeamColumnIds[mapping.Id] = mapping.IdProviderName;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a token name from abbreviation, then name, then id, lowercased with "%" as "pct"
        /// and only letters and digits kept. For example "FG%" gives "fgpct" and "3P Made" gives
        /// "3pmade". The result may be empty.
        /// </summary>
        private string GetSafeTokenName(Column column)
        {
            // We prefer abbreviations because not all columns have a name, and
            // names can have spaces which can't be converted into valid identifiers...
            var safeName = column.Id;

            if (!string.IsNullOrEmpty(column.Abbreviation))
            {
                safeName = column.Abbreviation;
            }
            else if (!string.IsNullOrEmpty(column.Name))
            {
                safeName = column.Name;
            }

            // Give it the good ol' college try with these transforms...
            safeName = safeName.Trim().ToLower().Replace("%", "pct");

            // Trim out any funny business...
            var chars = string.Empty;
            foreach (var letterOrDigit in safeName)
            {
                if (char.IsLetterOrDigit(letterOrDigit))
                {
                    chars += letterOrDigit;
                }
            }

            return chars;
        }
    }
}
