/*
 * Gives page-rendering subclasses the current game and helpers that resolve a team by index and
 * look up or filter that team's players. Game is read from the data service once, in the
 * constructor, so a later replacement of the service's CurrentGameData object is not picked up
 * here. Team index 0 means the away team and 1 the home team; the helpers return null or an empty
 * sequence when the index is out of range or no game is loaded.
 */
using SportsDataInterface.Domain.Extensions;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Utilities;
using SportsDataInterface.Domain.Sports.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    /// <summary>
    /// Class to provide business and view logic for page rendering.  Must be extended.
    /// </summary>
    public abstract class BasketballContext : PageContextData
    {
        public BasketballContext(BasketballPageService pageService, BasketballDataService dataService) : base(pageService)
        {
            Game = dataService.CurrentGameData;
        }

        public GameData Game { get; }

        /// <summary>
        /// Index 0 gives AwayTeam and 1 gives HomeTeam. Any other index, or a null Game, gives
        /// null, which both player helpers below rely on.
        /// </summary>
        protected Team GetTeamByIndex(int index)
        {
            switch (index)
            {
                case 0:
                    return Game?.AwayTeam;
                case 1:
                    return Game?.HomeTeam;
                default:
                    return null;
            }
        }

        protected Player GetPlayerByJerseyNumber(int teamIndex, string jerseyNumber)
        {
            Team team = GetTeamByIndex(teamIndex);

            // Returns the first player whose jersey alias matches, or null if none matches or the
            // team cannot be resolved; the tokenizer's "playerx" form passes true for the same
            // flag.
            return team != null ? team.Players.FirstOrDefault(x => x.IsJerseyAliasMatch(jerseyNumber, false)) : null;
        }

        /// <summary>
        /// Filters into a new list, so sorting never reorders team.Players itself. sortByPosition
        /// has no effect unless sorted is true; without it the order is the jersey LogicalCompareTo
        /// comparison.
        /// </summary>
        protected IEnumerable<Player>  GetPlayers(int teamIndex, Func<Player, bool> predicate, bool sorted = true, bool sortByPosition = false)
        {
            Team team = GetTeamByIndex(teamIndex);

            if (team == null)
                return Enumerable.Empty<Player>();

            List<Player> roster = team.Players.Where(predicate).ToList();

            if (sorted)
            {
                if (sortByPosition)
                {
                    roster.Sort(BasketballUtils.PlayerPositionCompare);
                }
                else
                {
                    roster.Sort((x, y) => x.Metadata.JerseyNumber.LogicalCompareTo(y.Metadata.JerseyNumber, true));
                }
            }

            return roster;
        }
    }
}
