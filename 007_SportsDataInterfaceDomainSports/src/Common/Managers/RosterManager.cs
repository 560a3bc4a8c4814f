/*
 * Downloads XML roster files into a local "rosters" folder, loads them into a dictionary keyed by
 * lowercase trimmed name, and answers team and player lookups by plain id or by provider
 * reference. It also manages per-entity string overrides kept in the project's properties, and a
 * preferred team per roster kept as JSON in global settings. A single lazily created instance
 * subscribes to project loading, so the cached overrides are dropped and listeners are told
 * whenever a project loads. A roster's lookups return null until UseRoster has finished loading
 * that name.
 */
using Newtonsoft.Json;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Projects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Common.Managers
{
    public class RosterManager
    {
        /// <summary>
        /// Lazily created by Instance; the private constructor means every caller shares this
        /// object.
        /// </summary>
        private static RosterManager _instance;
        /// <summary>
        /// Guards _rosters, which UseRoster writes after awaiting a download and which every lookup
        /// reads.
        /// </summary>
        private object _lock = new object();
        /// <summary>
        /// Keys are already lowercased and trimmed, so GetRoster must normalise names the same way
        /// before looking them up.
        /// </summary>
        private Dictionary<string, IRoster> _rosters = new Dictionary<string, IRoster>();

        /// <summary>
        /// Static cache of the project's "RosterOverrides" property; null means it has not been
        /// read yet for the current project.
        /// </summary>
        private static RosterOverrides _rosterOverrides;

        private RosterManager()
        {
            // Overrides belong to a project, so they must be reloaded each time a project loads.
            IProjectManager pm = DependencyManager.Instance.ResolveInstance<IProjectManager>();
            pm.ProjectLoaded += ProjectManager_ProjectLoaded;
        }

        private void ProjectManager_ProjectLoaded(object sender, EventArgs e)
        {
            // Clearing the cache makes the next GetRosterOverrides read the newly loaded project's
            // property.
            _rosterOverrides = null;
            NotifyRosterEntityOverridesChanged();
        }

        public static RosterManager Instance
        {
            // The first access builds the instance and hooks the project manager.
            get { return _instance ?? (_instance = new RosterManager()); }
        }

        public event EventHandler RosterEntityOverridesChanged;

        /// <summary>
        /// Downloads and loads a roster once per name; later calls for a name already in _rosters
        /// return at once without a new download.
        /// </summary>
        public async Task UseRoster<T>(string rosterName) where T : class, IRoster
        {
            // For example, " NFL " becomes "nfl", the same key GetRoster builds.
            rosterName = rosterName?.ToLower().Trim();

            if (string.IsNullOrEmpty(rosterName))
            {
                return;
            }

            lock (_lock)
            {
                if (_rosters.ContainsKey(rosterName))
                {
                    return;
                }
            }

            if (!Directory.Exists(RosterDirectory))
            {
                Directory.CreateDirectory(RosterDirectory);
            }

            string fileName = Path.Combine(RosterDirectory, "srdi-roster-" + rosterName + ".xml");

            // A failed download is only logged, so a file left over from an earlier run is still
            // loaded below.
            try
            {
                LogManager.Instance.LogMessage("general", "RosterManager", "Updating " + rosterName + " roster...");
                IUpdateService updateService = DependencyManager.Instance.ResolveInstance<IUpdateService>();
                await updateService.UpdateLocalFileAsync("/rosters/srdi-roster-" + rosterName + ".xml", fileName);
                LogManager.Instance.LogMessage("general", "RosterManager", rosterName + " roster updated");
            }
            catch (Exception ex)
            {
                LogManager.Instance.LogError("general", "RosterManager", "Unable to update " + rosterName + " roster: " + ex.Message);
            }

            if (File.Exists(fileName))
            {
                try
                {
                    // The stored preferred team is matched by the normalised roster name, which
                    // SetIsPreferredTeam also uses as the key.
                    RosterPreferredTeam preferredTeam = GetRosterPreferredTeams().FirstOrDefault(x => x.RosterName == rosterName);

                    // Throws on a malformed file; the catch below logs it, and the roster stays
                    // unloaded.
                    var roster = Deserialize<T>(fileName);

                    LogManager.Instance.LogMessage("general", "RosterManager", $"Loaded {rosterName} roster: {roster.Teams.Count()} teams, {roster.Teams.SelectMany(x => x.Players).Count()} players");

                    // Setting the name to the dictionary key makes
                    // GetRosterEntityOverrides(IRosterEntity) build override keys from the same
                    // string.
                    roster.Name = rosterName;

                    // Teams and players need these back references, because override lookups read
                    // entity.Roster and SetIsPreferredTeam reads team.Roster; a team or player
                    // that is not the concrete type gives null here, and the exception is logged
                    // by the catch.
                    foreach (var team in roster.Teams)
                    {
                        (team as RosterTeam).Roster = roster;
                        (team as RosterTeam).IsPreferredTeam = (preferredTeam != null && preferredTeam.TeamId == team.Id);

                        foreach (var player in team.Players)
                        {
                            (player as RosterPlayer).Roster = roster;
                            (player as RosterPlayer).Team = team;
                        }
                    }

                    // The roster is added only after every back reference is set, so lookups never
                    // see it half wired.
                    lock (_lock)
                    {
                        _rosters[rosterName] = roster;
                    }

                }
                catch (Exception ex)
                {
                    LogManager.Instance.LogError("general", "RosterManager", "Unable to load " + rosterName + " roster: " + ex.Message);
                }
            }
            else
            {
                LogManager.Instance.LogError("general", "RosterManager", "Unable to load " + rosterName + " roster: file does not exist");
            }
        }

        /// <summary>
        /// Returns null when the roster isn't loaded or isn't of type T.
        /// </summary>
        public T GetRoster<T>(string rosterName) where T : class, IRoster
        {
            lock (_lock)
            {
                return GetRoster(rosterName) as T;
            }
        }

        /// <summary>
        /// Returns the first team, in file order, that has a provider reference matching both the
        /// provider name and the id.
        /// </summary>
        public T GetTeamFromProvider<T>(string rosterName, string providerName, string id) where T : class, IRosterTeam
        {
            lock (_lock)
            {
                return GetRoster(rosterName)?.Teams.FirstOrDefault(x => ProviderCheck(x, providerName, id)) as T;
            }
        }

        /// <summary>
        /// Matches the team's own Id, ignoring case and trimming the id passed in.
        /// </summary>
        public T GetTeam<T>(string rosterName, string id) where T : class, IRosterTeam
        {
            lock (_lock)
            {
                return GetRoster(rosterName)?.Teams.FirstOrDefault(x => IdCheck(x, id)) as T;
            }
        }

        /// <summary>
        /// Searches every player of every team and returns the first one with any provider id in
        /// idArray, whatever the provider.
        /// </summary>
        public T FindPlayerInProviders<T>(string rosterName, string[] idArray) where T : class, IRosterPlayer
        {
            lock (_lock)
            {
                return GetRoster(rosterName)?.Teams.SelectMany(x => x.Players).FirstOrDefault(player => AnyIdMatch(player, idArray)) as T;
            }
        }

        public T FindTeamInProviders<T>(string rosterName, string[] idArray) where T : class, IRosterTeam
        {
            lock (_lock)
            {
                return GetRoster(rosterName)?.Teams.FirstOrDefault(team => AnyIdMatch(team, idArray)) as T;
            }
        }

        /// <summary>
        /// Ignores provider names; for example, ids {"123","ab"} match a reference whose Id is "AB"
        /// under any provider.
        /// </summary>
        private static bool AnyIdMatch(IRosterEntity entity, string[] idArray)
        {
            if (entity == null || idArray == null || idArray.Length == 0)
            {
                return false;
            }

            foreach (RosterProviderReference r in entity.Providers)
            {
                foreach (string id in idArray)
                {
                    if (string.Compare(r.Id, id, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public T GetPlayerFromProvider<T>(string rosterName, string providerName, string id) where T : class, IRosterPlayer
        {
            lock (_lock)
            {
                return GetRoster(rosterName)?.Teams.SelectMany(x => x.Players).FirstOrDefault(x => ProviderCheck(x, providerName, id)) as T;
            }
        }

        /// <summary>
        /// Searches the given team first, so a player on that team wins over another player in the
        /// roster with the same reference; without a team, or without a match in it, the whole
        /// roster is searched.
        /// </summary>
        public P GetPlayerFromProvider<P, T>(string rosterName, string providerName, string id, T rosterTeam) where P : class, IRosterPlayer where T : class, IRosterTeam
        {
            lock (_lock)
            {
                if (rosterTeam != null)
                {
                    foreach (var p in rosterTeam.Players)
                    {
                        if (ProviderCheck(p, providerName, id))
                        {
                            return p as P;
                        }
                    }
                }

                return GetRoster(rosterName)?.Teams.SelectMany(x => x.Players).FirstOrDefault(x => ProviderCheck(x, providerName, id)) as P;
            }
        }

        public T GetPlayer<T>(string rosterName, string id) where T : class, IRosterPlayer
        {
            lock (_lock)
            {
                return GetRoster(rosterName)?.Teams.SelectMany(x => x.Players).FirstOrDefault(x => IdCheck(x, id)) as T;
            }
        }

        /// <summary>
        /// Cast is deferred, so an element that isn't T throws only when the caller enumerates the
        /// result.
        /// </summary>
        public IEnumerable<T> GetTeams<T>(string rosterName) where T : class, IRosterTeam
        {
            lock (_lock)
            {
                return GetRoster(rosterName)?.Teams.Cast<T>();
            }
        }

        /// <summary>
        /// Resolved from the application's base directory, not the working directory.
        /// </summary>
        private string RosterDirectory
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rosters"); }
        }

        /// <summary>
        /// Reads the whole file as T through XmlSerializer; UseRoster's catch handles any failure.
        /// </summary>
        private static T Deserialize<T>(string fileName) where T : class
        {
            using (FileStream filestream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                filestream.Position = 0;

                using (XmlTextReader reader = new XmlTextReader(filestream))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));

                    // With normalisation off, whitespace and line endings in the XML are read as
                    // they stand.
                    reader.Normalization = false;
                    // With no resolver, external DTDs and entities named in the file are not
                    // fetched.
                    reader.XmlResolver = null;

                    return (T)serializer.Deserialize(reader);
                }
            }
        }

        /// <summary>
        /// Both parts must match, trimmed and ignoring case; for example, (" Stats ", "42") matches
        /// a reference with ProviderName "stats" and Id "42", but not one with only the id equal.
        /// </summary>
        private static bool ProviderCheck(IRosterEntity entity, string providerName, string id)
        {
            providerName = providerName?.Trim();
            id = id?.Trim();

            if (entity == null || string.IsNullOrEmpty(providerName) || string.IsNullOrEmpty(id))
            {
                return false;
            }

            foreach (RosterProviderReference r in entity.Providers)
            {
                if (string.Compare(r.ProviderName, providerName, ignoreCase: true) != 0)
                {
                    continue;
                }

                if (string.Compare(r.Id, id, ignoreCase: true) != 0)
                {
                    continue;
                }

                return true;
            }

            return false;
        }

        private static bool IdCheck(IRosterEntity entity, string id)
        {
            id = id?.Trim();

            if (entity == null || string.IsNullOrEmpty(id))
            {
                return false;
            }

            return string.Compare(entity.Id, id, ignoreCase: true) == 0;
        }

        /// <summary>
        /// Callers hold _lock; this only reads the dictionary.
        /// </summary>
        private IRoster GetRoster(string rosterName)
        {
            rosterName = rosterName?.ToLower().Trim();

            if (string.IsNullOrEmpty(rosterName))
            {
                return null;
            }

            if (_rosters.TryGetValue(rosterName, out var roster))
            {
                return roster;
            }

            return null;
        }

        // ROSTER ENTITY OVERRIDES METHODS

        public string GetPlayerOverride(IPlayer player, string overrideName, string currentValue) => GetOverridenValue(GetRosterEntityOverrides(player), overrideName, currentValue);

        /// <summary>
        /// The IPlayer and IRosterPlayer overloads reach different key rules: game entities through
        /// SourceName or RosterName, roster entities through their loaded roster.
        /// </summary>
        public string GetPlayerOverride(IRosterPlayer player, string overrideName, string currentValue) => GetOverridenValue(GetRosterEntityOverrides(player), overrideName, currentValue);

        public string GetTeamOverride(ITeam team, string overrideName, string currentValue) => GetOverridenValue(GetRosterEntityOverrides(team), overrideName, currentValue);

        public string GetTeamOverride(IRosterTeam team, string overrideName, string currentValue) => GetOverridenValue(GetRosterEntityOverrides(team), overrideName, currentValue);

        /// <summary>
        /// An empty override value counts as unset; for example, "" for "Name" returns
        /// currentValue, while "J. Doe" replaces it.
        /// </summary>
        private string GetOverridenValue(RosterOverrideCollection overrides, string overrideName, string currentValue)
        {
            if (overrides != null)
            {
                string overrideValue = overrides.GetValue(overrideName);
                if (!string.IsNullOrEmpty(overrideValue))
                {
                    return overrideValue;
                }
            }

            return currentValue;
        }

        /// <summary>
        /// Picks the override key: a roster-mapped entity uses its roster name and roster id;
        /// otherwise it uses its source name and source id, with the folder part set to "game" when
        /// the source name is empty.
        /// </summary>
        public RosterOverrideCollection GetRosterEntityOverrides(IGameEntity entity)
        {
            if (entity == null)
            {
                return null;
            }

            string directoryName = entity.SourceName;
            string fileName = entity.SourceId;

            if (entity.HasRosterMapping)
            {
                directoryName = entity.RosterName;
                fileName = entity.RosterId;
            }
            else if (string.IsNullOrEmpty(directoryName))
            {
                directoryName = "game";
            }

            return GetRosterEntityOverrides(directoryName, fileName);
        }

        /// <summary>
        /// Returns null only when a key part is empty; otherwise an unmatched key gets a new empty
        /// collection that is not stored until passed to SetRosterEntityOverrides.
        /// </summary>
        public RosterOverrideCollection GetRosterEntityOverrides(string rosterName, string entityId)
        {
            if (string.IsNullOrEmpty(rosterName) || string.IsNullOrEmpty(entityId))
            {
                return null;
            }

            var rosterOverrides = GetRosterOverrides();

            // The key comparison here is exact and case-sensitive, unlike the roster lookups
            // above.
            var overrides = rosterOverrides?.FirstOrDefault(x => x.RosterName == rosterName && x.EntityId == entityId) ??
                new RosterOverrideCollection()
                {
                    RosterName = rosterName,
                    EntityId = entityId
                };

            return overrides;
        }

        public RosterOverrideCollection GetRosterEntityOverrides(IRosterEntity entity)
        {
            // Entities built outside UseRoster have no roster link and so no override key.
            if (entity.Roster == null)
            {
                throw new InvalidOperationException("Invalid roster reference");
            }

            return GetRosterEntityOverrides(entity.Roster.Name, entity.Id);
        }

        public void SetRosterEntityOverrides(IRosterEntity entity, RosterOverrideCollection overrides, bool silent = false)
        {
            if (entity.Roster == null)
            {
                throw new InvalidOperationException("Invalid roster reference");
            }

            SetRosterEntityOverrides(entity.Roster.Name, entity.Id, overrides, silent);
        }

        /// <summary>
        /// Replaces the stored collection for this key, saves the project and updates the cache; an
        /// empty collection removes the key's entry, because of the pruning below.
        /// </summary>
        public void SetRosterEntityOverrides(string rosterName, string entityId, RosterOverrideCollection overrides, bool silent = false)
        {
            // Get the current set of overrides
            var allOverrides = GetRosterOverrides();

            // No overrides exist yet in this project, so the first save starts a new list.
            if (allOverrides == null)
            {
                allOverrides = new RosterOverrides();
            }

            // Set the roster name/entity id in the provided collection to the provided names (just to prevent errors)
            overrides.RosterName = rosterName;
            // The key fields are overwritten so that the RemoveAll below finds this entry again on
            // the next save.
            overrides.EntityId = entityId;

            // Find matching roster override collection in the set of all overrides and remove it
            allOverrides.RemoveAll(x => x.RosterName == rosterName && x.EntityId == entityId);

            // Add the new overrides
            allOverrides.Add(overrides);

            // Remove any empty or unnamed lists of overrides
            allOverrides.RemoveAll(x => string.IsNullOrEmpty(x.RosterName) || string.IsNullOrEmpty(x.EntityId) || x.Overrides.Count == 0);

            // Save the updated overrides list
            IProjectManager pm = DependencyManager.Instance.ResolveInstance<IProjectManager>();
            // The property is written before the save, so the saved project holds the new list.
            var container = pm.ProjectContainer;
            container.Properties.Set<RosterOverrides>("RosterOverrides", allOverrides);
            pm.Save(true);
            // The cache must match what was saved, or later reads would return the list as it was
            // before.
            _rosterOverrides = allOverrides;

            // With silent set, callers can make several changes and raise a single notification
            // through NotifyRosterEntityOverridesChanged.
            if (!silent)
            {
                RosterEntityOverridesChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Builds the key from the entity as GetRosterEntityOverrides(IGameEntity) does, so saved
        /// values are found again by that method.
        /// </summary>
        public void SetRosterEntityOverrides(IGameEntity entity, RosterOverrideCollection overrides, bool silent = false)
        {
            string directoryName = entity.SourceName;
            string fileName = entity.SourceId;

            if (entity.HasRosterMapping)
            {
                directoryName = entity.RosterName;
                fileName = entity.RosterId;
            }
            else if (string.IsNullOrEmpty(directoryName))
            {
                directoryName = "game";
            }

            SetRosterEntityOverrides(directoryName, fileName, overrides, silent);
        }

        public void NotifyRosterEntityOverridesChanged()
        {
            RosterEntityOverridesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A null result is not cached, so the property is read again on each call until something
        /// is saved.
        /// </summary>
        private static RosterOverrides GetRosterOverrides()
        {
            if (_rosterOverrides == null)
            {
                _rosterOverrides = DependencyManager.Instance.ResolveInstance<IProjectManager>().ProjectContainer.Properties.Get<RosterOverrides>("RosterOverrides", null);
            }

            return _rosterOverrides;
        }

        /// <summary>
        /// At most one team per roster keeps the flag: passing true sets it only on the given team,
        /// and passing false clears it on every team of that roster.
        /// </summary>
        public void SetIsPreferredTeam(IRosterTeam team, bool isPreferred)
        {
            foreach (var x in team.Roster.Teams.Cast<RosterTeam>())
            {
                x.IsPreferredTeam = isPreferred && team == x;
            }

            List<RosterPreferredTeam> preferred;

            lock (_lock)
            {
                // Saved entries of rosters not loaded now are kept; entries of loaded rosters are
                // rebuilt from their current teams.
                preferred = GetRosterPreferredTeams().Where(x => x.RosterName != null && !_rosters.ContainsKey(x.RosterName)).ToList();

                // Loaded rosters contribute only a team that is flagged; a roster with none drops
                // out of the saved list.
                foreach (var roster in _rosters)
                {
                    var preferredTeam = roster.Value.Teams.FirstOrDefault(x => x.IsPreferredTeam);

                    if (preferredTeam == null)
                    {
                        continue;
                    }

                    preferred.Add(new RosterPreferredTeam() { RosterName = roster.Key, TeamId = preferredTeam.Id });
                }
            }

            // Writes the list as JSON into the global settings, outside the lock.
            SetRosterPreferredTeams(preferred);
        }

        /// <summary>
        /// Any failure to save is ignored, so the flags change in memory but are not kept for the
        /// next load.
        /// </summary>
        private static void SetRosterPreferredTeams(List<RosterPreferredTeam> teams)
        {
            try
            {
                var container = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>();
                var global = container.GetSettingsManager<GlobalSettingsManager>();

                string json = JsonConvert.SerializeObject(teams);

                global.PreferredTeams = json;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unset, invalid or unreadable settings all yield an empty list, so callers never get
        /// null.
        /// </summary>
        private static List<RosterPreferredTeam> GetRosterPreferredTeams()
        {
            try
            {
                var container = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>();
                var global = container.GetSettingsManager<GlobalSettingsManager>();

                return JsonConvert.DeserializeObject<List<RosterPreferredTeam>>(global.PreferredTeams) ?? new List<RosterPreferredTeam>();
            }
            catch (Exception)
            {
                return new List<RosterPreferredTeam>();
            }
        }
    }
}
