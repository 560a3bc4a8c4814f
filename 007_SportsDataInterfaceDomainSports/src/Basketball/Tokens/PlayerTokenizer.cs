/*
 * Exposes a basketball player's tokens within a game, namely the team, stat splits and shot
 * splits, on top of the shared player tokens. The game, player and team are fixed at construction.
 * Nested team and shot tokens need GameData, and without it those tokens resolve to null.
 */
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Domain.Sports.Common.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class PlayerTokenizer : BasePlayerTokenizer
    {
        public GameData GameData { get; }
        public Player Player { get; }
        public Team Team { get; }

        public PlayerTokenizer(GameData gameData, Player player, Team team) : base(player)
        {
            GameData = gameData;
            Player = player;
            Team = team;
        }

        [TokenObject("team")]
        public TeamTokenizer TeamTokenizer
        {
            // The choice between the roster team and the team passed to the constructor depends
            // only on GameType. A null roster lookup still yields a TeamTokenizer, just with a
            // null team.
            get
            {
                if (GameData == null)
                {
                    return null;
                }
                else if (GameData?.GameType == GameType.AllStar)
                {
                    // Get the team the player is playing in (cheat by getting the team the player belongs to in their roster)
                    return new TeamTokenizer(GameData, GetRosterTeam(Player));
                }
                else
                {
                    return new TeamTokenizer(GameData, Team);
                }
            }
        }

        /// <summary>
        /// Slices per-period performances into halves. For example, with periodsPerHalf 2 and four
        /// periods, half 1 takes periods 0 and 1 and half 2 takes periods 2 and 3. Any other
        /// halfNumber returns null.
        /// </summary>
        IEnumerable<Performance> GetHalfPerformance(IEnumerable<Performance> periods, int halfNumber, int periodsPerHalf)
        {
            switch (halfNumber)
            {
                // First half
                case 1:
                    return periods.Take(periodsPerHalf);

                // Second half
                case 2:
                    return periods.Skip(periodsPerHalf).Take(periodsPerHalf);
            }

            return null;
        }

        [TokenObject("stats")]
        public PerformanceSplitsTokenizer GetStatsTokenizer() => new PerformanceSplitsTokenizer(Player, GameData);

        [TokenObject("shots")]
        public ShotSplitsTokenizer GetShotsTokenizer()
        {
            if (GameData == null)
            {
                return null;
            }
            else
            {
                // Passes the game's regulation period count so the shot splits can group shots by
                // period.
                return new ShotSplitsTokenizer(Player.Shots, GameData.NumberOfRegulationPeriods);
            }
        }

        private IRosterTeam GetRosterTeam(Player player)
        {
            if(player == null)
            {
                return null;
            }

            // Looks the player up in the roster by roster name and Id. A missing roster entry
            // yields null instead of throwing.
            return RosterManager.Instance.GetPlayer<BasketballRosterPlayer>(player.RosterName, player.RosterId)?.Team;
        }
    }
}
