using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Tokens;
using System.Linq;
using TVGraphics.Tokens;
namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
    /// <summary>
    /// tokenizer for game teams and opponents
    /// </summary>
    public class TeamTokenizer : BaseTeamTokenizer
    {
        /// <summary>
        /// Main constructor. The cast selects the base constructor that takes ITeam.
        /// includeOpponent decides whether the opp token resolves to anything.
        /// </summary>
        public TeamTokenizer(GameData gameData, Team team, bool includeOpponent) : base((ITeam)team)
        {
            GameData = gameData;
            Team = team;
            IncludeOpponent = includeOpponent;
        }

        /// <summary>
        /// initializes a new instance of the team tokenizer class using the
        /// specified game data, team, and opponent data
        /// </summary>
        /// <param name="gameData"></param>
        /// <param name="team"></param>
        public TeamTokenizer(GameData gameData, Team team) : this(gameData, team, true) { }

        /// <summary>
        /// initializes a new instance of the team tokenizer class using the
        /// specified game data and roster team
        /// </summary>
        /// <param name="gameData"></param>
        /// <param name="team"></param>
        public TeamTokenizer(GameData gameData, IRosterTeam team) : base(team)
        {
            GameData = gameData;
            // Roster teams have no game Team. For them opp is always null, wins and losses give
            // "0", and winpct gives ".000".
            Team = null;
            IncludeOpponent = false;
        }

        /// <summary>
        /// gets the data from the game
        /// </summary>
        public GameData GameData { get; }

        /// <summary>
        /// gets the team
        /// </summary>
        public Team Team { get; }

        /// <summary>
        /// gets whether or not the team tokenizer includes opponent data
        /// </summary>
        public bool IncludeOpponent { get; }

        /// <summary>
        /// gets the object representaiton of the game's
        /// opponent for the current team
        /// </summary>
        [TokenObject("opp")]
        public virtual TeamTokenizer Opponent
        {
            // Opponent tokenizers are built with includeOpponent false, so opp.opp is null and the
            // chain stops after one level. Any team that is not the away team gets the away team
            // as its opponent, including a team that belongs to neither side.
            get
            {
                // the game and team are required. if undefined, don't do anything
                if (GameData == null || Team == null) return null;

                // verify the options are valid
                if (!IncludeOpponent) return null;

                // get the opposite team
                if (Team == GameData.AwayTeam) return new TeamTokenizer(GameData, GameData.HomeTeam, false);
                else return new TeamTokenizer(GameData, GameData.AwayTeam, false);
            }
        }

        /// <summary>
        /// gets the win count for the team
        /// </summary>
        [TokenValue("wins")]
        public new string Wins => (Team?.Wins ?? 0).ToString();

        /// <summary>
        /// gets the loss count for the team
        /// </summary>
        [TokenValue("losses")]
        public new string Losses => (Team?.Losses ?? 0).ToString();

        /// <summary>
        /// gets the win ratio for the team
        /// </summary>
        [TokenValue("winpct")]
        public new string WinPct => (Team?.WinRatio ?? 0D).ToString("#.000");
    }
}
