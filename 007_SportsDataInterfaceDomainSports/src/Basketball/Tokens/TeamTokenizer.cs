/*
 * Exposes a team's win-loss record and an opp token for the other team in the game. The game-team
 * constructors keep the Team and may enable opp. The IRosterTeam constructor leaves Team null and
 * disables opp, so record tokens fall back to zero and opp yields null.
 */
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Utilities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class TeamTokenizer : BaseTeamTokenizer
    {
        public GameData GameData { get; }
        public Team Team { get; }
        public bool IncludeOpponent { get; }

        public TeamTokenizer(GameData gameData, Team team, bool includeOpponent) : base(team)
        {
            GameData = gameData;
            Team = team;
            IncludeOpponent = includeOpponent;
        }

        public TeamTokenizer(GameData gameData, Team team) : this(gameData, team, true) { }

        /// <summary>
        /// The roster team reaches only the base class, so the Team-based tokens here see null.
        /// </summary>
        public TeamTokenizer(GameData gameData, IRosterTeam team) : base(team)
        {
            GameData = gameData;
            Team = null;
            IncludeOpponent = false;
        }

        /// <summary>
        /// The opponent is built with includeOpponent false, so opp.opp is null and the chain stops
        /// after one step.
        /// </summary>
        [TokenObject("opp")]
        public virtual TeamTokenizer Opponent => GameData != null && Team != null && IncludeOpponent
            ? Team == GameData.AwayTeam
                ? new TeamTokenizer(GameData, GameData.HomeTeam, false)
                : new TeamTokenizer(GameData, GameData.AwayTeam, false)
            : null;

        /// <summary>
        /// A null Team gives "0" rather than null.
        /// </summary>
        [TokenValue("wins")]
        public string Wins => (Team?.Wins ?? 0).ToString();

        [TokenValue("losses")]
        public string Losses => (Team?.Losses ?? 0).ToString();

        /// <summary>
        /// The "#.000" format drops the leading zero: 0.5 gives ".500", 0 gives ".000" and 1 gives
        /// "1.000".
        /// </summary>
        [TokenValue("winpct")]
        public string WinPct => (Team?.WinRatio ?? 0d).ToString("#.000");
    }
}
