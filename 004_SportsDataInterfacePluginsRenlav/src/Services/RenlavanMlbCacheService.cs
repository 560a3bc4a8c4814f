/*
 * Keeps a per-year file cache of MLB schedules under _cache/<year> in the application base
 * directory. Update loads the preseason (PRE), regular-season (REG) and postseason series (PST)
 * schedules in that order and exposes them as properties. Before each load, PrepareCachedFile
 * deletes the cached JSON if it was last written more than 24 hours ago. A remaining file is
 * deserialized; otherwise a new repository built from the settings manager's key and key type
 * fetches the schedule, which is written back as indented JSON. Fetch or write errors are logged,
 * while errors reading an existing file propagate.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ApiWrapper.Entities.RenlavanApi.Mlb.Responses;
using ApiWrapper.Infrastructure.RenlavanApi.Mlb;
using Newtonsoft.Json;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Plugins.RenlavanMlb.Domain.Configuration;

// ReSharper disable InconsistentNaming
namespace SportsDataInterface.Plugins.RenlavanMlb.Services
{
    class RenlavanMlbCacheService
    {
        #region Fields

        private RenlavanMlbSettingsManager _settingsManager;

        #endregion

        #region Properties

        /// <summary>
        /// Each is null until Update sets it, and it stays null when its fetch fails.
        /// </summary>
        public LeagueSchedule PreseasonSchedule { get; private set; } = null;
        public LeagueSchedule SeasonSchedule { get; private set; } = null;
        public SeriesSchedule SeriesSchedule { get; private set; } = null;

        #endregion

        #region Constructors

        public RenlavanMlbCacheService(RenlavanMlbSettingsManager settingsManager)
        {
            _settingsManager = settingsManager;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only the date's Year is used; for example, 2024-07-04 reads and writes the 2024 files.
        /// The three loads run one after another, each awaited, and the log lines use ?. so a null
        /// schedule logs an empty count.
        /// </summary>
        public async Task Update(DateTime scheduledDate)
        {
            int year = scheduledDate.Year;

            string folder = GetCacheFolder(year);
            // Must come before the loads, because Serialize opens a StreamWriter in this folder
            // and needs it to exist.
            EnsureFolderExists(folder);

            LogManager.Instance.LogMessage("sr.mlb", "RenlavanMlbCacheService", $"Caching {year} spring training schedule...");
            PreseasonSchedule = await UpdateLeagueSchedule("preseason_schedule.json", year, "PRE");
            LogManager.Instance.LogMessage("sr.mlb", "RenlavanMlbCacheService", $"{year} spring training games found: {PreseasonSchedule?.Games?.Count}");

            LogManager.Instance.LogMessage("sr.mlb", "RenlavanMlbCacheService", $"Caching {year} regular season schedule...");
            SeasonSchedule = await UpdateLeagueSchedule("season_schedule.json", year, "REG");
            LogManager.Instance.LogMessage("sr.mlb", "RenlavanMlbCacheService", $"{year} regular season games found: {SeasonSchedule?.Games?.Count}");

            LogManager.Instance.LogMessage("sr.mlb", "RenlavanMlbCacheService", $"Caching {year} postseason series schedule...");
            SeriesSchedule = await UpdateSeriesSchedule("series_schedule.json", year);
            // Counts games across all series by flattening each series' Games list.
            LogManager.Instance.LogMessage("sr.mlb", "RenlavanMlbCacheService", $"{year} postseason series games found: {SeriesSchedule?.Series?.SelectMany(x => x.Games).Count()}");
        }

        async Task<LeagueSchedule> UpdateLeagueSchedule(string fileName, int year, string seasonType)
        {
            // Called before the existence check, so a stale file is already gone and the else
            // branch refetches it.
            string path = PrepareCachedFile(year, fileName);

            LeagueSchedule schedule = null;
            if (File.Exists(path))
            {
                schedule = Deserialize<LeagueSchedule>(path);
            }
            else
            {
                try
                {
                    schedule = await CreateRepository().GetLeagueScheduleAsync(year, seasonType);
                    // Sits inside the try, so a failure writing the cache file is logged like a
                    // fetch failure, yet the fetched schedule is still returned.
                    Serialize(schedule, path);
                }
                catch (Exception ex)
                {
                    // No file is left behind after a failed fetch, so the next Update tries the
                    // API again.
                    LogManager.Instance.LogError("sr.mlb", "RenlavanMlbCacheService", $"Unable to fetch league ({seasonType}) schedule: {ex.Message}");
                }
            }

            return schedule;
        }

        async Task<SeriesSchedule> UpdateSeriesSchedule(string fileName, int year)
        {
            string path = PrepareCachedFile(year, fileName);

            SeriesSchedule schedule = null;
            if (File.Exists(path))
            {
                schedule = Deserialize<SeriesSchedule>(path);
            }
            else
            {
                try
                {
                    // Postseason series always use the PST season type, whereas league schedules
                    // take the season type from the caller.
                    schedule = await CreateRepository().GetSeriesScheduleAsync(year, "PST");
                    Serialize(schedule, path);
                }
                catch (Exception ex)
                {
                    LogManager.Instance.LogError("sr.mlb", "RenlavanMlbCacheService", $"Unable to fetch series schedule: {ex.Message}");
                }
            }

            return schedule;
        }

        string PrepareCachedFile(int year, string fileName)
        {
            string path = Path.Combine(GetCacheFolder(year), fileName);
            if (File.Exists(path))
            {
                var cachedFile = new FileInfo(path);
                // Age is measured from the last write in local time. A file written 25 hours ago
                // is deleted, one written 23 hours ago is kept, and exactly 24 hours is kept
                // because the test is strictly greater.
                if ((DateTime.Now - cachedFile.LastWriteTime).TotalHours > 24)
                {
                    File.Delete(path);
                }
            }
            return path;
        }

        void Serialize(object obj, string path)
        {
            // Null members are left out of the JSON, so they come back as their defaults when the
            // file is deserialized.
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                Formatting = Formatting.Indented
            };
            string data = JsonConvert.SerializeObject(obj, settings);
            using (var writer = new StreamWriter(path))
            {
                writer.Write(data);
            }
        }

        T Deserialize<T>(string path)
        {
            using (var reader = new StreamReader(path))
            {
                var data = reader.ReadToEnd();
                return JsonConvert.DeserializeObject<T>(data);
            }
        }

        /// <summary>
        /// A new repository is created for each fetch, so a changed key or key type in settings
        /// applies to the next fetch.
        /// </summary>
        RenlavanMlbRepository CreateRepository() => new RenlavanMlbRepository(_settingsManager.RenlavanMlbApiKey, _settingsManager.RenlavanMlbApiKeyType, false);

        void EnsureFolderExists(string path)
        {
            // A null or empty path is skipped without error. The catch rethrows unchanged, so
            // directory-creation errors reach Update's caller.
            if (!string.IsNullOrEmpty(path))
            {
                try
                {
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        string GetCacheFolder() => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_cache");

        /// <summary>
        /// The year is padded to at least four digits; for example, 2024 gives _cache/2024 and 987
        /// gives _cache/0987.
        /// </summary>
        string GetCacheFolder(int year) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_cache", $"{year:0000}");

        #endregion
    }
}
