/*
 * Exposes one team's standings line as tokens, whichever list it was picked from. The caller
 * passes the season, conference and division chain, plus a rank and games-behind value taken from
 * that list: conference, division or league. The generic rank and gb tokens follow the list, while
 * confrank, divrank, leaguerank and their gb tokens read the team's own fields. Nested conference
 * and division objects are rebuilt from the stored chain on each access. With no team standings,
 * win, loss and percentage tokens fall back to 0, while confrank, divrank, leaguerank and the
 * last-ten record yield null.
 */
using SportsDataInterface.Domain.Sports.Basketball.Configuration;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class TeamStandingsTokenizer : Common.Tokens.BaseTeamTokenizer
    {
        #region Properties

        public Basketball.Entities.Standings.SeasonStandings SeasonStandings { get; }

        public Basketball.Entities.Standings.ConferenceStandings ConferenceStandings { get; }

        public Basketball.Entities.Standings.DivisionStandings DivisionStandings { get; }

        public Basketball.Entities.Standings.TeamStandings TeamStandings { get; }

        /// <summary>
        /// Rank within the list the caller indexed, for example ConferenceRank when reached through
        /// a conference's team array.
        /// </summary>
        public int Rank { get; }

        /// <summary>
        /// Games behind for that same list. It may be null and is handed straight to the formatter.
        /// </summary>
        public double? GamesBehind { get; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// teamStandings is also given to the base constructor, so the base class's team tokens
        /// describe the same team.
        /// </summary>
        public TeamStandingsTokenizer(Basketball.Entities.Standings.SeasonStandings seasonStandings, Basketball.Entities.Standings.ConferenceStandings conferenceStandings, Basketball.Entities.Standings.DivisionStandings divisionStandings, Basketball.Entities.Standings.TeamStandings teamStandings, int rank, double? gamesBehind)
            : base(teamStandings)
        {
            SeasonStandings = seasonStandings;
            ConferenceStandings = conferenceStandings;
            DivisionStandings = divisionStandings;
            TeamStandings = teamStandings;
            Rank = rank;
            GamesBehind = gamesBehind;
        }

        #endregion Constructors

        #region Tokens

        [TokenObject(token: "conference")]
        public ConferenceStandingsBaseTokenizer Conference => new ConferenceStandingsBaseTokenizer(SeasonStandings, ConferenceStandings);

        [TokenObject(token: "division")]
        public DivisionStandingsBaseTokenizer Division => new DivisionStandingsBaseTokenizer(SeasonStandings, ConferenceStandings, DivisionStandings);

        [TokenValue(token: "confrank")]
        public string ConferenceRank => TeamStandings?.ConferenceRank.ToString();

        [TokenValue(token: "confgb")]
        public string ConferenceGamesBack => BasketballFormattingManager.Instance.FormatStandingsGameBehind(TeamStandings?.ConferenceGamesBehind);

        [TokenValue(token: "divrank")]
        public string DivisionRank => TeamStandings?.DivisionRank.ToString();

        [TokenValue(token: "divgb")]
        public string DivisionGamesBack => BasketballFormattingManager.Instance.FormatStandingsGameBehind(TeamStandings?.DivisionGamesBehind);

        [TokenValue(token: "leaguerank")]
        public string LeagueRank => TeamStandings?.LeagueRank.ToString();

        [TokenValue(token: "leaguegb")]
        public string LeagueGamesBack => BasketballFormattingManager.Instance.FormatStandingsGameBehind(TeamStandings?.LeagueGamesBehind);

        [TokenValue(token: "rank")]
        public string RankValue => Rank.ToString();

        [TokenValue(token: "wins")]
        public string Wins => (TeamStandings?.Wins ?? 0).ToString();

        [TokenValue(token: "losses")]
        public string Losses => (TeamStandings?.Losses ?? 0).ToString();

        /// <summary>
        /// With the custom format #.000, a 0.625 ratio prints as .625, a zero ratio as .000, and
        /// 1.0 as 1.000.
        /// </summary>
        [TokenValue(token: "winpct")]
        public string WinPct => (TeamStandings?.WinRatio ?? 0).ToString("#.000");

        /// <summary>
        /// Uses the list-specific GamesBehind rather than a fixed conference, division or league
        /// field.
        /// </summary>
        [TokenValue(token: "gb")]
        public string GamesBack => BasketballFormattingManager.Instance.FormatStandingsGameBehind(GamesBehind);

        [TokenValue(token: "streak")]
        public string Streak => "not yet implemented";

        [TokenValue(token: "last10.record")]
        public string LastTenRecord => TeamStandings != null ? $"{TeamStandings.LastTenWins}-{TeamStandings.LastTenLosses}" : null;

        [TokenValue(token: "last10.wins")]
        public string LastTenWins => (TeamStandings?.LastTenWins ?? 0).ToString();

        [TokenValue(token: "last10.losses")]
        public string LastTenLosses => (TeamStandings?.LastTenLosses ?? 0).ToString();

        #endregion Tokens
    }
}
