/*
 * Null-tolerant lookup helpers over game, team and standings data. Game helpers find the batting
 * team from the inning half and then resolve due-up players through that team's lineup. Team
 * helpers find players by pitcher order, jersey alias, lineup slot, due-up index or fielding
 * position, returning null when nothing matches. Standings helpers flatten non-wildcard divisions
 * and sort teams by conference, postseason, division or wildcard rank.
 */
using System.Collections.Generic;
using System.Linq;

using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Common.Extensions;

namespace SportsDataInterface.Domain.Sports.Baseball.Extensions
{
    public static class BaseballExtensions
    {
        public static Player GetCurrentBatter(this GameData gameData)
        {
            return gameData?.CurrentHitter;
        }

        public static Player GetCurrentPitcher(this GameData gameData)
        {
            return gameData?.CurrentPitcher;
        }

        public static Player GetCurrentDueup(this GameData gameData, int dueupSlot)
        {
            // Returns null if the game is null or the inning half is neither "T" nor "B".
            return gameData?.GetCurrentlyBattingTeam()?.GetPlayerByDueupSlot(dueupSlot);
        }

        public static Team GetCurrentlyBattingTeam(this GameData gameData)
        {
            // Needs a non-null gameData, and maps only exact "T" and "B"; anything else yields
            // null.
            return gameData.CurrentInningHalf switch
            {
                "T" => gameData.AwayTeam,
                "B" => gameData.HomeTeam,
                _ => null
            };
        }

        public static Player GetPitcherByIndex(this Team team, int index)
        {
            // The index is 1-based: 1 returns the first pitcher, and 0, negatives or values past
            // the count return null.
            return team?.Pitchers != null && index > 0 && index <= team.Pitchers.Count() ? team.Pitchers.ToList()[index - 1] : null;
        }

        public static Player GetPlayerByJerseyNumber(this Team team, string jerseyNumber)
        {
            // Returns the first player whose jersey alias matches; a null team returns null, but a
            // null Players list throws.
            return team?.Players.FirstOrDefault(x => x.IsJerseyAliasMatch(jerseyNumber));
        }

        /// <summary>
        /// Three modes: starting lineup only takes the first player ever in the slot, neither flag
        /// takes the last player still active in the batting lineup, and includeLineupChanges
        /// numbers every distinct player across the lineup.
        /// </summary>
        public static Player GetPlayerByLineupSlot
        (
            this Team team,
            int lineupSlot,
            bool includeLineupChanges,
            bool startingLineupOnly
        )
        {
            // Both flags at once is treated as a caller error rather than a silent choice.
            if (includeLineupChanges & startingLineupOnly)
                throw new System.InvalidOperationException("includeLineupChanges and startingLineupOnly cannot both be true");

            if (lineupSlot <= 0 || team?.Lineup == null)
                return null;

            // Startigng lineups
            if (!includeLineupChanges)
            {
                var players = team.Lineup.Slots.FirstOrDefault(slot => slot.Order == lineupSlot)?.Players;
                if (players == null)
                    return null;

                // Players are kept in order of entry, so the first entry is the starter and the
                // last active entry is the current occupant after substitutions.
                return startingLineupOnly ? players.FirstOrDefault()?.Player : players.LastOrDefault(p => p.Player.IsActiveInBattingLineup)?.Player;
            }

            var playerList = new List<Player>();
            foreach (var slot in team.Lineup.Slots)
            {
                if (slot.Order == 0)
                    continue; // Skip the Dueup Slot

                // Every player from each real slot is gathered in slot order, including replaced
                // ones.
                playerList.AddRange(slot.Players.Select(player => player.Player));
            }

            // Keeps the first occurrence of each player Id, so a player listed twice counts once;
            // example: slots holding [A], [B, C], [D] give A=1, B=2, C=3, D=4.
            var uniquePlayers = playerList.GroupBy(player => player.Id).Select(group => group.First()).ToList();
            return lineupSlot > uniquePlayers.Count ? null : uniquePlayers[lineupSlot - 1];
        }

        public static Player GetPlayerByDueupSlot(this Team team, int dueupSlot)
        {
            // Matches on DueUpIndex rather than Order, and returns the first active player in that
            // slot.
            var slot = team?.Lineup?.Slots.FirstOrDefault(slot => slot.DueUpIndex == dueupSlot);
            return slot?.Players.FirstOrDefault(player => player.Player.IsActiveInBattingLineup)?.Player;
        }

        public static Player GetPlayerByPosition(this Team team, string position)
        {
            if (team?.Lineup?.Slots != null)
            {
                foreach (var slot in team.Lineup.Slots)
                {
                    // Slots with a null player list or no active player are skipped.
                    var activePlayer = slot.Players?.FirstOrDefault(p => p.Player.IsActiveInBattingLineup)?.Player;
                    if (activePlayer == null)
                        continue;

                    // Case-insensitive match, so "ss" and "SS" both find the shortstop.
                    if (string.Compare(activePlayer.Position, position, true) == 0)
                        return activePlayer;
                }
            }

            return null;
        }

        public static IEnumerable<Team> GetConferenceStandingsTeams
        (
            this ConferenceStandings standings
        )
        {
            // Wildcard divisions are excluded so teams in them are not listed twice; the
            // postseason helper below does the same.
            return standings.Divisions
                .Where(x => !x.IsWildcard)
                .SelectMany(x => x.Teams)
                .OrderBy(x => x.ConferenceRank)
                .ToList();
        }

        public static IEnumerable<Team> GetPostseasonStandingsTeams
        (
            this ConferenceStandings standings
        )
        {
            return standings.Divisions
                .Where(x => !x.IsWildcard)
                .SelectMany(x => x.Teams)
                .OrderBy(x => x.PostseasonRank)
                .ToList();
        }

        public static IEnumerable<Team> GetDivisionStandingsTeams(this DivisionStandings standings)
        {
            // The sort key is picked per call: wildcard standings order by WildcardRank, the rest
            // by DivisionRank.
            return standings.Teams
                .OrderBy(x => standings.IsWildcard ? x.WildcardRank : x.DivisionRank)
                .ToList();
        }
    }
}
