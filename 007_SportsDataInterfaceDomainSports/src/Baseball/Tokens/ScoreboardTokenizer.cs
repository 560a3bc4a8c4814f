/*
 * Turns baseball scoreboard, scorecard and standings data into named tokens, with attributes that
 * tie each member to a token name and, for arrays, a regex pattern. ScoreboardTokenizer reads the
 * scoreboard games and season standings from a data service once, at construction. It then hands
 * out a league tokenizer over all games, or a conference tokenizer over the games whose home team
 * is in that conference. Both sort their games through GameSortManager under a GroupId built from
 * the service's Namespace, the selected game's Id and a suffix. The standings side goes from
 * season to conference, then division, then team. Array tokens use 1-based indexes: an
 * out-of-range index yields null, except for scorecard entries, which yield a blank entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Tokens;
using SportsDataInterface.Domain.Sports.Baseball.Services;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Common.Managers;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
    /// <summary>
    /// The tokenizer for the scoreboard tokens.
    /// </summary>
    public class ScoreboardTokenizer : BaseTokenizer
    {
        #region Members

        /// <summary>
        /// Kept so the child scoreboard tokenizers can build their GroupId from this service's
        /// Namespace and SelectedGame.
        /// </summary>
        private IBaseballDataService _dataService = null;

        #endregion

        #region Properties

        public IEnumerable<GameData> ScoreboardData { get; }
        public SeasonStandings SeasonStandings { get; }

        #endregion

        #region Constructors

        public ScoreboardTokenizer(IBaseballDataService dataService)
        {
            _dataService = dataService;
            // The references are read once here, so a later change to the service's properties is
            // not seen. A null service leaves both properties null.
            ScoreboardData = dataService?.ScoreboardData;
            SeasonStandings = dataService?.SeasonStandings;
        }

        #endregion

        #region Tokens

        /// <summary>
        /// A new tokenizer is built on each access, over the full unfiltered scoreboard. Its
        /// GroupId ends in ":overall".
        /// </summary>
        [TokenObject("league")]
        public GamesScoreboardTokenizer LeagueScoreboard => new LeagueScoreboardTokenizer(_dataService, ScoreboardData);

        /// <summary>
        /// Pattern for token - conference{index}.
        /// </summary>
        [TokenArray("conference", @"conference(?'index'\d{1,2})")]
        public GamesScoreboardTokenizer GetConferenceScoreboard(Match match)
        {
            // Conferences can't be resolved without standings, so the token gives null instead of
            // a scoreboard.
            if (SeasonStandings == null)
            {
                return null;
            }

            var conferences = SeasonStandings.Conferences.ToList();
            // Group 1 is the only capture, the named 'index' group. Its one or two digits always
            // fit in an int; for example "conference2" gives 2, which selects conferences[1].
            int index = Convert.ToInt32(match.Groups[1].Value);
            if (index <= 0 || index > conferences.Count)
                return null;
            // Flattens every division of the chosen conference into one team list.
            var conferenceTeams = conferences[index-1].Divisions.SelectMany(x => x.Teams).ToList();
            // A game counts for the conference only when its home team's Metadata.Id matches a
            // team in that list. A game whose away team alone is in the conference is left out.
            var conferenceGames = ScoreboardData.Where(x => conferenceTeams.Any(tm => tm.Metadata.Id == x.HomeTeam.Metadata.Id)).ToList();
            return new ConferenceScoreboardTokenizer(_dataService, conferences[index - 1], conferenceGames);
        }

        [TokenArrayElements("conference")]
        public IEnumerable<string> GetConferenceScoreboardElements()
        {
            if (SeasonStandings != null)
            {
                // Yields conference1 to conferenceN, matching the 1-based index that
                // GetConferenceScoreboard accepts.
                int index = 1;
                foreach (var conference in SeasonStandings.Conferences.ToList())
                    yield return string.Format("conference{0}", index++);
            }
        }

        #endregion
    }

    /// <summary>
    /// A scoreboard over all games, with its own sort group.
    /// </summary>
    public class LeagueScoreboardTokenizer : GamesScoreboardTokenizer
    {
        private IBaseballDataService _dataService = null;

        public LeagueScoreboardTokenizer(IBaseballDataService dataService, IEnumerable<GameData> games)
            : base (games)
        {
            _dataService = dataService;
        }

        /// <summary>
        /// With Namespace "ns" and selected game Id "7" this gives "ns:7:overall". When the service
        /// or the game is null, those parts concatenate as empty, giving "::overall".
        /// </summary>
        public override string GroupId => _dataService?.Namespace + ":" + _dataService?.SelectedGame?.Id + ":overall";
    }

    /// <summary>
    /// A scoreboard limited to one conference's games, which also exposes that conference's alias
    /// and name.
    /// </summary>
    public class ConferenceScoreboardTokenizer : GamesScoreboardTokenizer
    {
        private IBaseballDataService _dataService = null;

        public ConferenceStandings Conference { get; }

        public ConferenceScoreboardTokenizer(IBaseballDataService dataService, ConferenceStandings conference, IEnumerable<GameData> games)
            : base(games)
        {
            _dataService = dataService;
            // Kept for the name and alias tokens and for the GroupId suffix.
            Conference = conference;
        }

        #region Tokens

        [TokenValue("alias")]
        public string Alias => Conference?.ConferenceMetadata.Alias;

        [TokenValue("name")]
        public string Name => Conference?.ConferenceMetadata.Name;

        #endregion

        /// <summary>
        /// Same shape as the league key, but with the conference alias as suffix, so each
        /// conference keeps its own game order apart from the overall one.
        /// </summary>
        public override string GroupId => _dataService?.Namespace + ":" + _dataService?.SelectedGame?.Id + ":" + Conference?.ConferenceMetadata.Alias;
    }

    /// <summary>
    /// The base game scoreboard tokenizer type for game data lists.
    /// </summary>
    public abstract class GamesScoreboardTokenizer : BaseTokenizer
    {
        /// <summary>
        /// Stores the games without sorting them. Sorting waits until a single game token is asked
        /// for.
        /// </summary>
        public GamesScoreboardTokenizer(IEnumerable<GameData> games)
        {
            Games = games;
        }

        #region Properties

        public IEnumerable<GameData> Games { get; }
        /// <summary>
        /// Key passed to GameSortManager, so each subclass can sort its games under its own group.
        /// </summary>
        public abstract string GroupId { get; }

        #endregion

        #region Tokens

        [TokenValue("totalgames")]
        public string TotalGames => Games?.Count().ToString();

        /// <summary>
        /// Pattern for token - game{number}.
        /// </summary>
        [TokenArray("game", @"game(?'number'\d{1,2})")]
        public GameDataTokenizer GetGames(Match match)
        {
            // Sorting runs again on every game token request, and its result is read by index.
            // "game1" maps to the first game in the sorted order, not in the stored order.
            var games = GameSortManager.Instance.SortGames<GameData>(GroupId, Games);
            int number = Convert.ToInt32(match.Groups[1].Value);
            // "game0" or a number past the sorted count gives null.
            if (number <= 0 || number > games.Count)
                return null;
            return new GameDataTokenizer(games[number - 1]);
        }

        [TokenArrayElements("game")]
        public IEnumerable<string> GetGamesElements()
        {
            int index = 1;
            // Games is enumerated only to count it. The names line up with the sorted positions
            // that GetGames uses.
            foreach (var game in Games)
                yield return string.Format("game{0}", index++);
        }

        #endregion
    }

    /// <summary>
    /// Exposes the entries of one scorecard. The entry pattern is anchored with ^ and $, unlike the
    /// other array patterns here.
    /// </summary>
    public class ScorecardTokenizer : BaseTokenizer
    {
        public ScorecardTokenizer(Scorecard scorecard)
        {
            Scorecard = scorecard;
        }

        public Scorecard Scorecard { get; }

        [TokenValue("count")]
        public string Count => Scorecard.Entries.Count.ToString();

        #region Tokens

        /// <summary>
        /// Pattern for token - entry{index}.
        /// </summary>
        [TokenArray("entry", @"^entry(?'index'\d{1,2})$")]
        public ScorecardEntryTokenizer GetEntry(Match match)
        {
            // Converted to zero-based, so "entry1" gives 0.
            int index = Convert.ToInt32(match.Groups["index"].Value) - 1;
            // An out-of-range index gives a placeholder entry, so templates get zero-valued tokens
            // instead of a null object.
            if (index < 0 || index >= Scorecard.Entries.Count)
                return new ScorecardEntryTokenizer();
            return new ScorecardEntryTokenizer(Scorecard.Entries[index]);
        }

        [TokenArrayElements("entry")]
        public IEnumerable<string> GetEntryIndices()
        {
            // Yields entry1 to entryN, in stored order.
            for (int i = 0; i < Scorecard.Entries.Count; i++)
                yield return string.Format("entry{0}", i + 1);
        }

        #endregion
    }

    public class ScorecardEntryTokenizer : BaseTokenizer
    {
        /// <summary>
        /// Blank entry for out-of-range requests. StartBase and EndBase are set to 0 explicitly;
        /// every other field keeps ScorecardEntry's default.
        /// </summary>
        public ScorecardEntryTokenizer()
        {
            ScorecardEntry = new ScorecardEntry { StartBase = 0, EndBase = 0 };
        }


        public ScorecardEntryTokenizer(ScorecardEntry scorecardEntry)
        {
            // Wraps the given entry. Every token reads it directly, so a null entry throws on
            // access.
            ScorecardEntry = scorecardEntry;
        }

        public ScorecardEntry ScorecardEntry { get; }

        #region Tokens

        [TokenValue("index")]
        public string Index => ScorecardEntry.Index.ToString();

        [TokenValue("type")]
        public string Type => ScorecardEntry.Type.ToString();

        [TokenValue("result")]
        public string Result => ScorecardEntry.Result.ToString();

        [TokenValue("startbase")]
        public string StartBase => ScorecardEntry.StartBase.ToString();

        [TokenValue("endbase")]
        public string EndBase => ScorecardEntry.EndBase.ToString();

        [TokenValue("rbi")]
        public string Rbi => ScorecardEntry.Rbi.ToString();

        /// <summary>
        /// Boolean flags go through BoolToTag and render as "1" or "0", never as "True" or "False".
        /// </summary>
        [TokenValue("cs")]
        public string CaughtStealing => BoolToTag(ScorecardEntry.CaughtStealing);

        /// <summary>
        /// A count, not a flag, so it prints the number itself.
        /// </summary>
        [TokenValue("sb")]
        public string StolenBases => ScorecardEntry.StolenBases.ToString();

        [TokenValue("po")]
        public string PickedOff => BoolToTag(ScorecardEntry.PickedOff);

        [TokenValue("tagged")]
        public string TaggedOut => BoolToTag(ScorecardEntry.TaggedOut);

        [TokenValue("forced")]
        public string ForcedOut => BoolToTag(ScorecardEntry.ForcedOut);

        [TokenValue("scored")]
        public string Scored => BoolToTag(ScorecardEntry.Scored);

        [TokenValue("inning")]
        public string Inning => ScorecardEntry.Inning.ToString();

        [TokenValue("kswing")]
        public string KSwinging => BoolToTag(ScorecardEntry.KSwinging);

        [TokenValue("klook")]
        public string KLooking => BoolToTag(ScorecardEntry.KLooking);

        [TokenValue("osecond")]
        public string OutAtSecond => BoolToTag(ScorecardEntry.OutAtSecond);

        [TokenValue("othird")]
        public string OutAtThird => BoolToTag(ScorecardEntry.OutAtThird);

        [TokenValue("ohome")]
        public string OutAtHome => BoolToTag(ScorecardEntry.OutAtHome);

        /// <summary>
        /// The token that returns the amount of fielders (for a groundout/lineout/flyout/popout).
        /// </summary>
        [TokenValue("fcount")]
        public string FielderCount => Configuration.BaseballHittingSummaryHelper.GetFielderCount(ScorecardEntry).ToString();

        /// <summary>
        /// The token that returns all the fielders (for a groundout/lineout/flyout/popout), separated by a dash.
        /// </summary>
        [TokenValue("fnumbers")]
        public string FielderNumbers => Configuration.BaseballHittingSummaryHelper.GetFielderNumbers(ScorecardEntry);

        /// <summary>
        /// The token that returns all the fielders (for a groundout/lineout/flyout/popout), separated by a dash.
        /// </summary>
        [TokenValue("fielders")]
        public string FielderPositions => Configuration.BaseballHittingSummaryHelper.GetFielderPositions(ScorecardEntry);

        /// <summary>
        /// The token that returns all the fielders with an error (for a groundout), separated by a dash.
        /// </summary>
        [TokenValue("enumbers")]
        public string ErrorNumbers => Configuration.BaseballHittingSummaryHelper.GetErrorNumbers(ScorecardEntry);

        /// <summary>
        /// The token that returns a 1 if the runner was left on base, 0 if not.
        /// </summary>
        [TokenValue("lob")]
        public string Lob => BoolToTag(ScorecardEntry.ActualEndBase > 0 && ScorecardEntry.ActualEndBase < 4);

        #endregion

        /// <summary>
        /// Shared by every flag token, and by lob, to give "1" or "0".
        /// </summary>
        private string BoolToTag(bool value) => value ? "1" : "0";
    }

    #region Standings

    /// <summary>
    /// The tokenizer for the league standings tokens.
    /// </summary>
    public class StandingsTokenizer : BaseTokenizer
    {
        /// <summary>
        /// May be null. Both conference members check for that before reading Conferences.
        /// </summary>
        public SeasonStandings SeasonStandings { get; }

        public StandingsTokenizer(SeasonStandings seasonStandings)
        {
            SeasonStandings = seasonStandings;
        }

        #region Tokens

        /// <summary>
        /// Pattern for token - conference{index}.
        /// </summary>
        [TokenArray("conference", @"conference(?'index'\d{1,2})")]
        public ConferenceStandingsTokenizer GetConferenceStandings(Match match)
        {
            if (SeasonStandings == null)
                return null;
            int index = Convert.ToInt32(match.Groups[1].Value);
            var conferences = SeasonStandings.Conferences.ToList();
            // Index 0 or an index past the conference count gives null. For example "conference3"
            // with two conferences gives null.
            if (index < 1 || index > conferences?.Count)
                return null;
            // Passes the whole season along with the chosen conference, so deeper tokenizers can
            // still reach season data.
            return new ConferenceStandingsTokenizer(SeasonStandings, conferences[index - 1]);
        }

        [TokenArrayElements("conference")]
        public IEnumerable<string> GetConferenceStandingsElements()
        {
            if (SeasonStandings != null)
            {
                int index = 1;
                // Enumerated without ToList. The names follow the same 1-based order as
                // GetConferenceStandings.
                foreach (var conference in SeasonStandings.Conferences)
                    yield return string.Format("conference{0}", index++);
            }
        }

        #endregion
    }

    /// <summary>
    /// The base tokenizer for team standings.
    /// </summary>
    public class TeamStandingsTokenizer : Common.Tokens.BaseTeamTokenizer
    {
        /// <summary>
        /// Rank and gamesBehind come from the caller rather than from teamStandings, so the same
        /// team can be ranked by division or by wildcard depending on where it was reached. The
        /// base class receives teamStandings.
        /// </summary>
        public TeamStandingsTokenizer(SeasonStandings seasonStandings, ConferenceStandings conferenceStandings, DivisionStandings divisionStandings, TeamStandings teamStandings, int rank, double? gamesBehind)
            : base(teamStandings)
        {
            SeasonStandings = seasonStandings;
            ConferenceStandings = conferenceStandings;
            DivisionStandings = divisionStandings;
            TeamStandings = teamStandings;
            Rank = rank;
            GamesBehind = gamesBehind;
        }

        public SeasonStandings SeasonStandings { get; }
        public ConferenceStandings ConferenceStandings { get; }
        public DivisionStandings DivisionStandings { get; }
        public TeamStandings TeamStandings { get; }
        public int Rank { get; }
        public double? GamesBehind { get; }

        #region Tokens

        [TokenObject("conference")]
        public ConferenceStandingsBaseTokenizer Conference => new ConferenceStandingsBaseTokenizer(SeasonStandings, ConferenceStandings);

        [TokenObject("division")]
        public DivisionStandingsBaseTokenizer Division => new DivisionStandingsBaseTokenizer(SeasonStandings, ConferenceStandings, DivisionStandings);

        [TokenValue("divisionorwildcard")]
        public string DivisionOrWildcard => DivisionStandings != null ? (DivisionStandings.IsWildcard ? "Wildcard" : DivisionStandings.DivisionMetadata.Name) : null;

        [TokenValue("divorwc")]
        public string DivOrWc => DivisionStandings != null ? (DivisionStandings.IsWildcard ? "WC" : DivisionStandings.DivisionMetadata.Alias) : null;

        [TokenValue("confrank")]
        public string ConferenceRank => TeamStandings?.ConferenceRank.ToString();

        [TokenValue("confgb")]
        public string ConferenceGamesBack => Configuration.BaseballFormattingManager.Instance.FormatStandingsGameBehind(TeamStandings?.ConferenceGamesBehind);

        [TokenValue("divrank")]
        public string DivisionRank => TeamStandings?.DivisionRank.ToString();

        [TokenValue("divgb")]
        public string DivisionGamesBack => Configuration.BaseballFormattingManager.Instance.FormatStandingsGameBehind(TeamStandings?.DivisionGamesBehind);

        [TokenValue("wcrank")]
        public string WildcardRank => TeamStandings?.WildcardRank.ToString();

        [TokenValue("wcgb")]
        public string WildcardGamesBack => Configuration.BaseballFormattingManager.Instance.FormatStandingsGameBehind(TeamStandings?.WildcardGamesBehind);

        [TokenValue("rank")]
        public string RankValue => Rank.ToString();

        [TokenValue("psrank")]
        public string PostseasonRank => TeamStandings?.PostseasonRank.ToString();

        [TokenValue("seed")]
        public string Seed => (TeamStandings?.PostseasonRank ?? 0) >= 1 && (TeamStandings?.PostseasonRank ?? 0) <= 6 ? TeamStandings?.PostseasonRank.ToString() : "-";

        [TokenValue("wins")]
        public string Wins => (TeamStandings?.Wins ?? 0).ToString();

        [TokenValue("losses")]
        public string Losses => (TeamStandings?.Losses ?? 0).ToString();

        [TokenValue("winpct")]
        public string WinPct => (TeamStandings?.WinRatio ?? 0).ToString("#.000");

        [TokenValue("gb")]
        public string GamesBack => Configuration.BaseballFormattingManager.Instance.FormatStandingsGameBehind(GamesBehind);

        [TokenValue("streak")]
        public string Streak => TeamStandings?.Streak;

        #endregion
    }

    /// <summary>
    /// The base tokenizer for division standings.
    /// </summary>
    public class DivisionStandingsBaseTokenizer : BaseTokenizer
    {
        /// <summary>
        /// Division context plus its parents, so a division token can also reach its conference.
        /// </summary>
        public DivisionStandingsBaseTokenizer(SeasonStandings seasonStandings, ConferenceStandings conferenceStandings, DivisionStandings divisionStandings)
        {
            SeasonStandings = seasonStandings;
            ConferenceStandings = conferenceStandings;
            DivisionStandings = divisionStandings;
        }

        #region Properties

        public SeasonStandings SeasonStandings { get; }
        public ConferenceStandings ConferenceStandings { get; }
        public DivisionStandings DivisionStandings { get; }

        #endregion

        #region Tokens

        [TokenObject("conference")]
        public ConferenceStandingsBaseTokenizer Conference => new ConferenceStandingsBaseTokenizer(SeasonStandings, ConferenceStandings);

        [TokenValue("alias")]
        public string Alias => DivisionStandings?.DivisionMetadata.Alias;

        [TokenValue("name")]
        public string Name => DivisionStandings?.DivisionMetadata.Name;

        #endregion
    }

    /// <summary>
    /// The tokenizer for the {division} tokens in league standings.
    /// </summary>
    public class DivisionStandingsTokenizer : DivisionStandingsBaseTokenizer
    {
        /// <summary>
        /// Adds a team array on top of the division's alias, name and conference.
        /// </summary>
        public DivisionStandingsTokenizer(SeasonStandings seasonStandings, ConferenceStandings conferenceStandings, DivisionStandings divisionStandings)
            : base (seasonStandings, conferenceStandings, divisionStandings)
        {
        }

        #region Tokens

        /// <summary>
        /// Pattern for token - team{index}.
        /// </summary>
        [TokenArray("team", @"team(?'index'\d{1,2})")]
        public TeamStandingsTokenizer GetTeamStandings(Match match)
        {
            // Group 1 is the named 'index' group. For example "team2" gives 2.
            int index = Convert.ToInt32(match.Groups[1].Value);
            // Wildcard groupings are ordered by WildcardRank and others by DivisionRank. OrderBy
            // keeps the source order between teams with equal ranks.
            var teams = DivisionStandings.Teams.OrderBy(x => DivisionStandings.IsWildcard ? x.WildcardRank : x.DivisionRank).ToList();
            // Index 0 or an index past the team count gives null.
            if (index < 1 || index > teams.Count)
                return null;
            var team = teams[index - 1];
            // Rank and games behind are taken from the same ranking used for ordering. So team1 of
            // a wildcard grouping shows its wildcard rank and wildcard games behind.
            return new TeamStandingsTokenizer(SeasonStandings, ConferenceStandings, DivisionStandings, team, DivisionStandings.IsWildcard ? team.WildcardRank : team.DivisionRank, DivisionStandings.IsWildcard ? team.WildcardGamesBehind : team.DivisionGamesBehind);
        }

        [TokenArrayElements("team")]
        public IEnumerable<string> GetTeamStandingsElements()
        {
            // Count() is evaluated again on each loop test. The names team1 to teamN match the
            // index that GetTeamStandings accepts.
            for (int i = 1; i <= DivisionStandings.Teams.Count(); i++)
                yield return string.Format("team{0}", i);
        }

        #endregion
    }

    /// <summary>
    /// The base tokenizer for conference standings.
    /// </summary>
    public class ConferenceStandingsBaseTokenizer : BaseTokenizer
    {
        #region Constructors

        /// <summary>
        /// Conference context, used by both the conference and division tokens on team standings.
        /// </summary>
        public ConferenceStandingsBaseTokenizer(SeasonStandings seasonStandings, ConferenceStandings conferenceStandings)
        {
            SeasonStandings = seasonStandings;
            ConferenceStandings = conferenceStandings;
        }

        #endregion

        #region Properties

        public SeasonStandings SeasonStandings { get; }
        public ConferenceStandings ConferenceStandings { get; }

        #endregion

        #region Tokens

        [TokenValue("alias")]
        public string Alias => ConferenceStandings?.ConferenceMetadata.Alias;

        [TokenValue("name")]
        public string Name => ConferenceStandings?.ConferenceMetadata.Name;

        #endregion
    }

    #endregion
}
