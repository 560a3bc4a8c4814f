/*
 * Keeps a custom order of games for each group as a list of game ids, saved as XML in a "_cache"
 * folder under the application's base directory and shared through one lazily created instance.
 * The GameSorting property loads that file on first access and falls back to an empty GameSorting
 * when reading fails. Group ids are lowercased and trimmed before every lookup, so "NFL " and
 * "nfl" name the same group. UpdateGameIndex and ClearSort change the in-memory groups and then
 * call UpdateSort, which writes the file and raises SortUpdated, while GetGameIndex and SortGames
 * only read.
 */
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Common.Managers
{
    /// <summary>
    /// Manages the sorting of various game types
    /// </summary>
    public class GameSortManager
    {
        /// <summary>
        /// Held while checking and loading _gameSorting in GetGameSorting, so two first reads do
        /// not both deserialize.
        /// </summary>
        private object _instanceLock = new object();
        private static GameSortManager _instance;     
        /// <summary>
        /// Null until GameSorting is first read; after that it holds the loaded or empty sorting,
        /// and Serialize writes this field.
        /// </summary>
        private GameSorting _gameSorting = null;

        private GameSortManager()
        {
        }

        public event EventHandler SortUpdated;

        public static GameSortManager Instance
        {
            get
            {
                return _instance ?? (_instance = new GameSortManager());
            }
        }

        public GameSorting GameSorting
        {
            get
            {
                return GetGameSorting();
            }
        }

        public int GetGameIndex(string groupId, IEnumerable<IGameData> games, string gameId)
        {
            groupId = groupId.ToLower().Trim();
            List<string> currentOrder = null;

            var group = GameSorting.Groups.FirstOrDefault(x => x.GroupId == groupId);
            if (group != null)
            {
                currentOrder = group.Entries.Select(x => x.GameId).ToList();
            }

            // Without a saved group or with an empty one, the order of the games passed in is
            // used, e.g. games A,B,C and gameId "B" give 1.
            if (currentOrder == null || currentOrder.Count == 0)
            {
                currentOrder = games.Select(x => x.Id).ToList();
            }
             
            // The result is the position of gameId in the saved order, or in the games as passed when
            // there is none, or -1 if it is absent.
            return currentOrder.IndexOf(gameId);
        }

        /// <summary>
        /// A missing group is first seeded with every passed game in its given order, so moving one
        /// game keeps the others where they were. The index counts positions after the game is
        /// removed, e.g. entries A,B,C with C moved to 0 become A,B then C,A,B; List.Insert throws
        /// when the index is negative or past the remaining count.
        /// </summary>
        public void UpdateGameIndex(string groupId, IEnumerable<IGameData> games, IGameData game, int index)
        {
            groupId = groupId.ToLower().Trim();
            GameSortGroup group = GameSorting.Groups.FirstOrDefault(x => x.GroupId == groupId);

            if (group == null)
            {
                group = new GameSortGroup() { GroupId = groupId };
                foreach (var g in games)
                {
                    group.Entries.Add(new GameSortEntry() { GameId = g.Id });
                }
                GameSorting.Groups.Add(group);
            }

            group.Entries.RemoveAll(x => x.GameId == game.Id);
            group.Entries.Insert(index, new GameSortEntry() { GameId = game.Id });

            UpdateSort();
        }

        public void ClearSort(string groupId)
        {
            groupId = groupId.ToLower().Trim();
            GameSortGroup group = GameSorting.Groups.FirstOrDefault(x => x.GroupId == groupId);
            if (group != null)
            {
                // Once the group is gone, SortGames returns games as passed and GetGameIndex uses
                // their passed order.
                GameSorting.Groups.Remove(group);
                UpdateSort();
            }
        }

        /// <summary>
        /// Returns games in saved entry order, e.g. entries C,A with games A,B,C give C,A; games
        /// without an entry are not in the result, and entries without a matching game are skipped.
        /// </summary>
        public List<T> SortGames<T>(string groupId, IEnumerable<T> games) where T : class, IGameData
        {
            groupId = groupId.ToLower().Trim();
            var group = GameSorting.Groups.FirstOrDefault(x => x.GroupId == groupId);

            if (group == null)
            {
                return games.ToList();
            }

            var sorted = new List<T>();
            foreach (var entry in group.Entries)
            {
                var game = games.FirstOrDefault(x => x.Id == entry.GameId);
                if (game != null) sorted.Add(game);
            }

            return sorted;
        }

        private void UpdateSort()
        {
            Serialize();
            // Raised after the write, with no event data.
            SortUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Overwrites game_sorting.xml with the whole sorting; every exception is swallowed, so the
        /// in-memory change stands even when nothing was saved.
        /// </summary>
        private void Serialize()
        {
            try
            {
                EnsureCacheFolderExists();
                var file = System.IO.Path.Combine(GetCacheFolder(), "game_sorting.xml");

                using (var writer = new System.IO.StreamWriter(file))
                {
                    var serializer = new XmlSerializer(typeof(GameSorting));
                    serializer.Serialize(writer, _gameSorting);
                }
            }
            catch (Exception)
            {
            }
        }

        private GameSorting GetGameSorting()
        {
            lock (_instanceLock)
            {
                if (_gameSorting == null)
                {
                    Deserialize();
                }
            }
            return _gameSorting;
        }

        private void Deserialize()
        {
            try
            {
                EnsureCacheFolderExists();
                var file = System.IO.Path.Combine(GetCacheFolder(), "game_sorting.xml");

                using (System.IO.FileStream fs = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    fs.Position = 0;

                    using (System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(fs))
                    {
                        var serializer = new XmlSerializer(typeof(GameSorting));
                        // Normalization off keeps text as written, and a null resolver stops the
                        // reader from fetching external DTDs or entities.
                        xmlReader.Normalization = false;
                        xmlReader.XmlResolver = null;
                        _gameSorting = serializer.Deserialize(xmlReader) as GameSorting;
                    }
                }
            }
            catch (Exception)
            {
                // A missing file, since FileMode.Open throws, or unreadable XML leaves an empty
                // sorting.
                _gameSorting = new GameSorting();
            }
        }

        private void EnsureCacheFolderExists()
        {
            var folder = GetCacheFolder();

            if (!string.IsNullOrEmpty(folder))
            {
                try
                {
                    if (!System.IO.Directory.Exists(folder))
                    {
                        System.IO.Directory.CreateDirectory(folder);
                    }
                }
                catch (Exception)
                {
                    // Failures reach the catch in Serialize or Deserialize.
                    throw;
                }
            }
        }

        private string GetCacheFolder()
        {
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_cache");
        }
    }
}
