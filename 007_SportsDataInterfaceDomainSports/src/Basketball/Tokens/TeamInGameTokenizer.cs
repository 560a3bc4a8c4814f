/*
 * Extends the team tokenizer with in-game values such as timeouts, challenges, fouls and bonus
 * state, and with indexed player tokens resolved by name, for example player07, starter1 or
 * oncourtbypos3. Each TokenArray method pairs with a TokenArrayElements method that lists the
 * names it answers to. The TokenArray method parses the index from the regex match, filters
 * Team.Players into a new list, sorts that copy and returns a PlayerTokenizer, or null when the
 * slot is empty. Starter and on-court lists are ordered either by jersey through StrCmpLogicalW or
 * by BasketballUtils.PlayerPositionCompare. Stats, shot and drought tokens build new tokenizers on
 * each access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using SportsDataInterface.Domain.Extensions;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Utilities;
using SportsDataInterface.Domain.Sports.Common.Extensions;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class TeamInGameTokenizer : TeamTokenizer
    {
        public TeamInGameTokenizer(GameData gameData, Team team, bool includeOpponent) : base(gameData, team, includeOpponent) { }
        public TeamInGameTokenizer(GameData gameData, Team team) : this(gameData, team, true) { }

        /// <summary>
        /// Windows shell logical string comparison, which compares runs of digits as numbers, so
        /// jersey "9" sorts before "12"; it binds this class to Windows.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        private static extern int StrCmpLogicalW(string strA, string strB);

        /// <summary>
        /// The null-conditional makes the whole expression null when Team is null, so the token
        /// yields null rather than "0".
        /// </summary>
        [TokenValue("timeoutsremaining")]
        public string TimeoutsRemaining => Team?.TimeoutsRemaining.ToString();

        [TokenValue("challengesremaining")]
        public string ChallengesRemaining => Team?.ChallengesRemaining.ToString();

        [TokenValue("foulstogive")]
        public string FoulsToGive => Team?.FoulsToGive.ToString();

        [TokenValue("fouls")]
        public string Fouls => Team?.Fouls.ToString();

        /// <summary>
        /// Gives "1" only when Team exists and InBonus is true; a missing team gives "0", unlike
        /// the neighbouring values, which give null.
        /// </summary>
        [TokenValue("inbonus")]
        public string InBonus => Team?.InBonus == true ? "1" : "0";

        /// <summary>
        /// Overrides the base so that opp also exposes in-game tokens. Passing includeOpponent
        /// false makes opp.opp resolve to null instead of recursing. Any team that is not AwayTeam
        /// is treated as home and gets the away team as its opponent.
        /// </summary>
        [TokenObject("opp")]
        public override TeamTokenizer Opponent =>
            GameData != null && Team != null && IncludeOpponent
            ? Team == GameData.AwayTeam
                ? new TeamInGameTokenizer(GameData, GameData.HomeTeam, false)
                : new TeamInGameTokenizer(GameData, GameData.AwayTeam, false)
            : null;

          
        /// <summary>
        /// The name must be "player" or "playerx" followed by one or two digits. For example,
        /// "player07" gives header "player", jersey "07" and flag false, while "playerx7" passes
        /// true. Null comes back when Team is null or no jersey alias matches.
        /// </summary>
        [TokenArray("player", "^(?'header'player|playerx)(?'jersey'\\d{1,2})$")]
        public PlayerTokenizer GetPlayer(Match match)
        {
            string header = match.Groups["header"].Value;
            string jersey = match.Groups["jersey"].Value;
            Player player = Team?.Players.FirstOrDefault(p => p.IsJerseyAliasMatch(jersey, header == "playerx"));
            return player != null ? new PlayerTokenizer(GameData, player, Team) : null;
        }

        [TokenArrayElements("player")]
        public IEnumerable<string> GetPlayerIndices()
        {
            // Lists player00 to player99, always with two digits, although the regex also accepts
            // one-digit names such as player7.
            for (int i = 0; i < 100; i++)
                yield return $"player{i:00}";
        }

        [TokenArray("starter", "^starter(?'index'\\d)$")]
        public PlayerTokenizer GetStarter(Match match)
        {
            // The regex allows one digit, so names map to indexes -1 through 8. For example,
            // "starter1" gives 0 and "starter0" gives -1, which the check below rejects.
            int playerIndex = Convert.ToInt32(match.Groups["index"].Value) - 1;
            List<Player> starters = Team?.Players?.Where(x => x.IsStarter).ToList();

            // The bounds check runs before sorting, so a slot beyond the number of starters
            // returns null without sorting.
            if (playerIndex < 0 || starters == null || playerIndex >= starters.Count)
                return null;

            // Every player in this list is a starter, so the order comes from the jersey
            // comparison. Jerseys "23", "3" and "12" sort as 3, 12, 23.
            starters.Sort((x, y) => // sort by jersey number
            {
                if (x.IsStarter == y.IsStarter)
                    return StrCmpLogicalW(x.Metadata.JerseyNumber, y.Metadata.JerseyNumber);

                if (x.IsStarter)
                    return -1;

                return 1;
            });

            return new PlayerTokenizer(GameData, starters[playerIndex], Team);
        }

        [TokenArrayElements("starter")]
        public IEnumerable<string> GetStarterIndices()
        {
            // Lists starter1 to starter5 only, although the regex accepts digits up to 9.
            for (int i = 1; i <= 5; i++)
                yield return $"starter{i:0}";
        }
          
        [TokenArray("starterbypos", "^starterbypos(?'index'\\d)$")]
        public PlayerTokenizer GetStarterByPos(Match match)
        {
            int playerIndex = Convert.ToInt32(match.Groups["index"].Value) - 1;
            List<Player> starters = Team?.Players?.Where(x => x.IsStarter).ToList();

            if (playerIndex < 0 || starters == null || playerIndex >= starters.Count)
                return null;

            // The same slot numbering as GetStarter, but ordered by position instead of jersey.
            starters.Sort(BasketballUtils.PlayerPositionCompare);

            return new PlayerTokenizer(GameData, starters[playerIndex], Team);
        }

        [TokenArrayElements("starterbypos")]
        public IEnumerable<string> GetStarterByPosIndices()
        {
            for (int i = 1; i <= 5; i++)
                yield return $"starterbypos{i:0}";
        }

        [TokenArray("oncourt", "^oncourt(?'index'\\d)$")]
        public PlayerTokenizer GetOncourt(Match match)
        {
            int playerIndex = Convert.ToInt32(match.Groups["index"].Value) - 1;
            // Mirrors GetStarter but filters on IsOnCourt, with the same index range and null
            // cases.
            List<Player> oncourt = Team?.Players?.Where(x => x.IsOnCourt).ToList();

            if (playerIndex < 0 || oncourt == null || playerIndex >= oncourt.Count)
                return null;

            // All listed players are on court, so ordering reduces to the logical jersey
            // comparison.
            oncourt.Sort((x, y) => // sort by jersey number
                {
                    if (x.IsOnCourt == y.IsOnCourt)
                        return StrCmpLogicalW(x.Metadata.JerseyNumber, y.Metadata.JerseyNumber);

                    if (x.IsOnCourt)
                        return -1;

                    return 1;
                });

            return new PlayerTokenizer(GameData, oncourt[playerIndex], Team);
        }

        [TokenArrayElements("oncourt")]
        public IEnumerable<string> GetOncourtIndices()
        {
            for (int i = 1; i <= 5; i++)
                yield return $"oncourt{i:0}";
        }

        [TokenArray("oncourtbypos", "^oncourtbypos(?'index'\\d)$")]
        public PlayerTokenizer GetOncourtByPos(Match match)
        {
            int playerIndex = Convert.ToInt32(match.Groups["index"].Value) - 1;
            List<Player> oncourt = Team?.Players?.Where(x => x.IsOnCourt).ToList();

            if (playerIndex < 0 || oncourt == null || playerIndex >= oncourt.Count)
                return null;


            oncourt.Sort(BasketballUtils.PlayerPositionCompare);

            return new PlayerTokenizer(GameData, oncourt[playerIndex], Team);
        }

        [TokenArrayElements("oncourtbypos")]
        public IEnumerable<string> GetOncourtByPosIndices()
        {
            for (int i = 1; i <= 5; i++)
                yield return $"oncourtbypos{i:0}";
        }
               
        /// <summary>
        /// Half 1 is the first periodsPerHalf periods and half 2 the next periodsPerHalf; any other
        /// half gives null. With 5 periods and periodsPerHalf 2, half 1 is periods 1 and 2, half 2
        /// is periods 3 and 4, and the fifth is in neither. Assumes the periods come in game order.
        /// </summary>
        private IEnumerable<Performance> GetHalfPerformance( IEnumerable<Performance> periods, int halfNumber, int periodsPerHalf)
        {
            switch (halfNumber)
            {
                case 1:
                    return periods.Take(periodsPerHalf);
                case 2:
                    return periods.Skip(periodsPerHalf).Take(periodsPerHalf);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Null only when GameData is missing; a null Team is still passed through.
        /// </summary>
        [TokenObject("stats")]
        public PerformanceSplitsTokenizer GetStatsTokenizer() =>
            GameData == null ? null : new PerformanceSplitsTokenizer(Team, GameData);

        /// <summary>
        /// Passes the team's shot list together with the game's regulation period count.
        /// </summary>
        [TokenObject("shots")]
        public ShotSplitsTokenizer GetShotsTokenizer() =>
            GameData == null ? null : new ShotSplitsTokenizer(Team.Shots, GameData.NumberOfRegulationPeriods);

        /// <summary>
        /// Builds a new drought object on every read; the true flag separates this from
        /// scoringdrought, which passes false.
        /// </summary>
        [TokenObject("fgdrought")]
        public ScoringDroughtTokenizer FieldGoalDrought =>
            new ScoringDroughtTokenizer(new ScoringDrought(GameData, Team, true));

        [TokenObject("scoringdrought")]
        public ScoringDroughtTokenizer ScoringDrought =>
            new ScoringDroughtTokenizer(new ScoringDrought(GameData, Team, false));

    }
}
