using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Extensions;
using SportsDataInterface.Domain.Sports.Common.Extensions;
using SportsDataInterface.Domain.Extensions;
using SportsDataInterface.Domain.PageServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    /// <summary>
    /// contains information about baseball data based on the page
    /// service selection parameters
    /// </summary>
    public abstract class BaseballContext : PageContextData
    {
        /// <summary>
        /// initializes a new instance of the baseball context
        /// class using the specified page service
        /// and data service
        /// </summary>
        /// <param name="pageService"></param>
        /// <param name="dataService"></param>
        public BaseballContext(BaseballPageService pageService, BaseballDataService dataService) : base(pageService)
        {
            // The game is read once here. If the data service later replaces CurrentGameData, this
            // context keeps the earlier game. The page service builds a new context on every
            // Get...Context call, so a new context picks up the newer game.
            Game = dataService.CurrentGameData;
        }

        public GameData Game { get; }

        /// <summary>
        /// gets the current batter from the game data
        /// </summary>
        /// <returns></returns>
        protected Player GetCurrentBatter()
        {
            // All three current-player lookups return null when no game is loaded.
            return Game?.GetCurrentBatter();
        }

        /// <summary>
        /// gets the current pitcher from the game data
        /// </summary>
        /// <returns></returns>
        protected Player GetCurrentPitcher()
        {
            return Game?.GetCurrentPitcher();
        }

        /// <summary>
        /// gets the current dueup by slot
        /// </summary>
        /// <returns></returns>
        protected Player GetCurrentDueup(int dueupSlot)
        {
            return Game?.GetCurrentDueup(dueupSlot);
        }

        /// <summary>
        /// gets the game team using the specified team index. the team
        /// index can be:
        /// 
        /// 0 - Away Team
        /// 1 - Home Team
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        protected Team GetTeamByIndex(int index)
        {
            // Only 0 (away) and 1 (home) map to a team. Any other index, or a missing game, yields
            // null, and the lookups that use ?. on the team then return null.
            switch (index)
            {
                // away team
                case 0:
                    return Game?.AwayTeam;

                // home team
                case 1:
                    return Game?.HomeTeam;
            }

            return null;
        }

        /// <summary>
        /// gets the specified team's pitcher based on the sort index
        /// </summary>
        /// <param name="teamIndex"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        protected Player GetPitcherByIndex(int teamIndex, int index)
        {
            // if index = 0, use the last pitcher in the game
            if (index == 0)
            {
                // Index 0 means the last entry in the team's pitcher list. Other values go to the
                // team's own index lookup.
                var team = GetTeamByIndex(teamIndex);

                return team?.Pitchers?.LastOrDefault();
            }

            // get the specified pitcher on the team
            return GetTeamByIndex(teamIndex)?.GetPitcherByIndex(index);
        }

        /// <summary>
        /// gets a player by jersey number
        /// </summary>
        /// <returns></returns>
        protected Player GetPlayerByJerseyNumber(int teamIndex, string jerseyNumber)
        {
            var team = GetTeamByIndex(teamIndex);

            // If more than one player matches the jersey alias, the first one in the team's list
            // wins.
            return team?.Players.FirstOrDefault(x => x.IsJerseyAliasMatch(jerseyNumber, false));
        }

        /// <summary>
        /// gets a player by their lineup slot
        /// </summary>
        /// <param name="teamIndex"></param>
        /// <param name="lineupSlot"></param>
        /// <param name="includeLineupChanges"></param>
        /// <param name="startingLineupOnly"></param>
        /// <returns></returns>
        protected Player GetPlayerByLineupSlot(int teamIndex, int lineupSlot, bool includeLineupChanges, bool startingLineupOnly)
        {
            var team = GetTeamByIndex(teamIndex);

            return team?.GetPlayerByLineupSlot(lineupSlot, includeLineupChanges, startingLineupOnly);
        }

        /// <summary>
        /// gets a player by their dueup slot
        /// </summary>
        /// <param name="teamIndex"></param>
        /// <param name="dueupSlot"></param>
        /// <returns></returns>
        protected Player GetPlayerByDueupSlot(int teamIndex, int dueupSlot)
        {
            var team = GetTeamByIndex(teamIndex);

            return team?.GetPlayerByDueupSlot(dueupSlot);
        }

        /// <summary>
        /// gets the list of players from the specified team indes
        /// matching the specified predicate, sorted by jersey number
        /// </summary>
        /// <param name="teamIndex"></param>
        /// <param name="predicate"></param>
        /// <param name="sorted"></param>
        /// <returns></returns>
        protected IEnumerable<Player> GetPlayers(int teamIndex, Func<Player, bool> predicate, bool sorted = true)
        {
            var team = GetTeamByIndex(teamIndex);
            if (team == null)
            {
                // A missing team gives an empty sequence rather than null, so callers can
                // enumerate without a check.
                return Enumerable.Empty<Player>();
            }

            // ToList takes a snapshot, so the sort below does not reorder the team's own
            // collection. The predicate must not be null, since Where throws on a null predicate.
            var players = team.Players.Where(predicate).ToList();
            if (sorted)
            {
                // Orders players by jersey number using LogicalCompareTo. Pass sorted as false to
                // keep the team's own order.
                players.Sort((x, y) => x.Metadata.JerseyNumber.LogicalCompareTo(y.Metadata.JerseyNumber, true));
            }

            return players;
        }
    }
}
