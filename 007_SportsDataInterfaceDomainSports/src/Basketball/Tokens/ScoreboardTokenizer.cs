using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Basketball.Extensions;
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Domain.Tokens;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class ScoreboardTokenizer : BaseTokenizer
    {
        private IBasketballDataService _dataService;

        public IEnumerable<GameData> ScoreboardData { get; }

        public SeasonStandings SeasonStandings { get; }

        public ScoreboardTokenizer(IBasketballDataService dataService)
        {
            _dataService = dataService;
            // Both values are copied once here. Later changes to the service's ScoreboardData or
            // SeasonStandings reference are not seen by this tokenizer.
            ScoreboardData = _dataService?.ScoreboardData;
            SeasonStandings = _dataService?.SeasonStandings;
        }

        [TokenObject("league")]
        public GamesScoreboardTokenizer LeagueScoreboard => new LeagueScoreboardTokenizer(_dataService, ScoreboardData);

        [TokenArray("conference", "conference(?'index'\\d{1,2})")]
        public GamesScoreboardTokenizer GetConferenceScoreboard(Match match)
        {
            if (SeasonStandings == null)
            {
                return null;
            }

            var conferences = SeasonStandings.Conferences.ToList();
            // Groups[1] is the named 'index' group, because the pattern has no unnamed groups
            // ahead of it. The pattern allows one or two digits, so values from 0 to 99 reach the
            // range check.
            var index = System.Convert.ToInt32(match.Groups[1].Value);

            // Conference tokens are 1-based and follow the order of SeasonStandings.Conferences.
            // "conference0" and any number past the last conference give null instead of throwing.
            if (index < 1 || index > conferences.Count)
            {
                return null;
            }

            var conferenceTeams = conferences[index - 1].Divisions.SelectMany(x => x.Teams).ToList();
            // A game belongs to a conference only when its home team is in one of that
            // conference's divisions. An away team in the conference does not bring the game in.
            var games = ScoreboardData.Where(x => conferenceTeams.Any(tm => tm.Metadata.Id == x.HomeTeam.Metadata.Id)).ToList();

            return new ConferenceScoreboardTokenizer(_dataService, conferences[index - 1], games);
        }

        [TokenArrayElements("conference")]
        public IEnumerable<string> GetConferenceScoreboardElements()
        {
            // With no standings, no conference elements are listed. GetConferenceScoreboard then
            // gives null as well.
            if (SeasonStandings != null)
            {
                int index = 1;
                var conferences = SeasonStandings.Conferences.ToList();

                foreach (var conference in conferences)
                {
                    yield return string.Format("conference{0}", index++);
                }
            }
        }
    }

    public class LeagueScoreboardTokenizer : GamesScoreboardTokenizer
    {
        private IBasketballDataService _dataService;

        public LeagueScoreboardTokenizer(IBasketballDataService dataService, IEnumerable<GameData> games)
            : base(dataService, games)
        {
            _dataService = dataService;
        }

        /// <summary>
        /// A null data service or selected game adds nothing to the string, so the key falls back
        /// to "::overall". Every league scoreboard without a selection then shares one sort key.
        /// </summary>
        public override string GroupId => _dataService?.Namespace + ":" + _dataService?.SelectedGame?.Id + ":" + "overall";
    }

    public class ConferenceScoreboardTokenizer : GamesScoreboardTokenizer
    {
        private IBasketballDataService _dataService;

        public ConferenceStandings Conference { get; }

        public ConferenceScoreboardTokenizer(IBasketballDataService dataService, ConferenceStandings conference, IEnumerable<GameData> games)
            : base(dataService, games)
        {
            _dataService = dataService;
            Conference = conference;
        }

        [TokenValue("alias")]
        public string Alias => Conference?.ConferenceMetadata.Alias;

        [TokenValue("name")]
        public string Name => Conference?.ConferenceMetadata.Name;

        /// <summary>
        /// The conference alias is the last key segment, so two conferences with the same alias
        /// under the same selected game share one ordering.
        /// </summary>
        public override string GroupId => _dataService?.Namespace + ":" + _dataService?.SelectedGame?.Id + ":" + Conference?.ConferenceMetadata.Alias;
    }

    public abstract class GamesScoreboardTokenizer : BaseTokenizer
    {
        public abstract string GroupId { get; }

        public IBasketballDataService DataService { get; }

        public IEnumerable<GameData> Games { get; }

        public GamesScoreboardTokenizer(IBasketballDataService dataService, IEnumerable<GameData> games)
        {
            DataService = dataService;
            Games = games;
        }

        [TokenValue("totalgames")]
        public string TotalGames => Games?.Count().ToString();

        [TokenArray("game", "game(?'number'\\d{1,2})")]
        public GameDataTokenizer GetGames(Match match)
        {
            // Games are ordered by the sort manager and keyed by GroupId, so the league and each
            // conference keep their own ordering. GetGamesElements counts the unsorted Games. That
            // is fine because sorting keeps the count, so "gameN" always addresses the Nth sorted
            // game.
            var games = Common.Managers.GameSortManager.Instance.SortGames<GameData>(GroupId, Games);
            var index = System.Convert.ToInt32(match.Groups[1].Value);

            // Game numbers are 1-based. "game0" or a number past the game count gives null.
            if (index < 1 || index > games.Count)
            {
                return null;
            }

            return new GameDataTokenizer(DataService, games[index - 1]);
        }

        [TokenArrayElements("game")]
        public IEnumerable<string> GetGamesElements()
        {
            int index = 1;
            foreach (var game in Games)
            {
                yield return string.Format("game{0}", index++);
            }
        }
    }
    /// <summary>
    /// The tokenizer for a scoring drought
    /// </summary>
    public class ScoringDroughtTokenizer : BaseTokenizer
    {
        /// <summary>
        /// The drought information
        /// </summary>
        /// <value></value>
        public ScoringDrought Drought { get; }

        /// <summary>
        /// Constructs a ScoringDroughtTokenizer
        /// </summary>
        /// <param name="drought">The drought information</param>
        public ScoringDroughtTokenizer(ScoringDrought drought)
        {
            // The drought has no null check, so every token throws if it is built with null.
            Drought = drought;
        }

        /// <summary>
        /// The duration of the drought
        /// </summary>
        /// <value></value>
        [TokenValue("duration")]
        public string Duration => Drought.Duration.ToMinutes();

        /// <summary>
        /// The number of field goal attempts during the drought
        /// </summary>
        /// <value></value>
        [TokenValue("fga")]
        public string FieldGoalsAttempted => Drought.FieldGoalsAttempted.ToString();

        /// <summary>
        /// The number of field goals made during the drought
        /// </summary>
        /// <value></value>
        [TokenValue("fgm")]
        public string FieldGoalsMade => "0";

        /// <summary>
        /// The field goal made-attempted of the drought
        /// </summary>
        /// <value></value>
        [TokenValue("fgma")]
        public string FieldGoalsMadeAttempted => "0/" + FieldGoalsAttempted;
    }

    /// <summary>
    /// Tokenizer for the list of scoring runs.
    /// </summary>
    public class ScoringRunsTokenizer : BaseTokenizer
    {
        /// <summary>
        /// The API data service
        /// </summary>
        /// <value></value>
        public IBasketballDataService DataService { get; }

        public GameData GameData { get; }

        public ScoringRunsTokenizer(IBasketballDataService dataService, GameData gameData)
        {
            DataService = dataService;
            GameData = gameData;
        }

        /// <summary>
        /// Gets the run tokenizer corresponding to "last#",
        /// where # is the threshold
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        [TokenArray("last", "^last(?'threshold'\\d+)$")]
        public ScoringRunTokenizer GetScoringRunTokenizer(Match match)
        {
            // Any positive threshold is accepted, such as "last3", even though only last5, last10
            // and last20 are listed. A zero threshold, missing game data or a number too large for
            // int gives null.
            if (GameData != null && int.TryParse(match.Groups["threshold"].Value, out int threshold))
            {
                if (threshold > 0)
                {
                    return new ScoringRunTokenizer(GameData, threshold);
                }
            }

            return null;
        }

        /// <summary>
        /// The tokens corresponding to "last#"
        /// </summary>
        /// <returns></returns>

        [TokenArrayElements("last")]
        public IEnumerable<string> GetScoringRunElements()
        {
            yield return "last5";
            yield return "last10";
            yield return "last20";
        }

        /// <summary>
        /// The selected scoring run of the API
        /// </summary>
        /// <value></value>
        [TokenObject("selected")]
        public ScoringRunTokenizer Selected => (GameData == null) ? null : new ScoringRunTokenizer(GameData, DataService?.ScoringRunEventId);

        /// <summary>
        /// The streak scoring run
        /// </summary>
        /// <value></value>
        [TokenObject("streak")]
        public ScoringRunTokenizer Streak => (GameData == null) ? null : new ScoringRunTokenizer(GameData);
    }

    /// <summary>
    /// Tokenizer for the scoring runs in a game
    /// </summary>
    public class ScoringRunTokenizer : BaseTokenizer
    {
        public GameData GameData { get; }

        public ScoringRun ScoringRun { get; }

        public ScoringRunTokenizer(GameData gameData, int pointsThreshold)
        {
            GameData = gameData;
            // Each tokenizer builds its own ScoringRun, so every token read on the parent creates
            // a new run from the game data.
            ScoringRun = new ScoringRun(gameData, pointsThreshold);
        }

        public ScoringRunTokenizer(GameData gameData)
        {
            GameData = gameData;
            ScoringRun = new ScoringRun(gameData);
        }

        public ScoringRunTokenizer(GameData gameData, string pbpEventId)
        {
            GameData = gameData;
            ScoringRun = new ScoringRun(gameData, pbpEventId);
        }

        /// <summary>
        /// The team who ran on the other team
        /// </summary>
        /// <value></value>
        [TokenObject("ahead")]
        public ScoringRunTeamTokenizer Ahead => new ScoringRunTeamTokenizer(GameData, ScoringRun.Ahead);

        /// <summary>
        /// The team that was ran on
        /// </summary>
        /// <value></value>
        [TokenObject("behind")]
        public ScoringRunTeamTokenizer Behind => new ScoringRunTeamTokenizer(GameData, ScoringRun.Behind);

        /// <summary>
        /// The clock time at the start of run
        /// </summary>
        /// <value></value>
        [TokenValue("clockbegin")]
        public string ClockBegin => ScoringRun.ClockBegin.ToMinutes();

        /// <summary>
        /// The period at the start of the run
        /// </summary>
        /// <value></value>
        [TokenValue("periodbegin")]
        public string PeriodBegin => ScoringRun.PeriodBegin.ToString();

        /// <summary>
        /// The duration of the run
        /// </summary>
        /// <value></value>
        [TokenValue("duration")]
        public string Duration => ScoringRun.Duration.ToMinutes();
    }

    /// <summary>
    /// Tokenizer for the team members of the scoring run.
    /// </summary>
    public class ScoringRunTeamTokenizer : BaseTokenizer
    {
        public GameData GameData { get; }

        public ScoringRunTeam ScoringRunTeam { get; }

        public ScoringRunTeamTokenizer(GameData gameData, ScoringRunTeam scoringRunTeam)
        {
            GameData = gameData;
            ScoringRunTeam = scoringRunTeam;
        }

        [TokenObject("team")]
        public TeamInGameTokenizer TeamTokenizer => new TeamInGameTokenizer(GameData, ScoringRunTeam.Team);

        /// <summary>
        /// The number of points during the scoring of the streak.
        /// </summary>
        /// <value></value>
        [TokenValue("points")]
        public string Points => ScoringRunTeam.Points.ToString();

        /// <summary>
        /// The number of field goal attempts during the scoring run
        /// </summary>
        /// <value></value>
        [TokenValue("fga")]
        public string FieldGoalsAttempted => ScoringRunTeam.FieldGoalsAttempted.ToString();

        /// <summary>
        /// The number of field goals made during the run
        /// </summary>
        /// <value></value>
        [TokenValue("fgm")]
        public string FieldGoalsMade => ScoringRunTeam.FieldGoalsMade.ToString();

        /// <summary>
        /// The string indicating the field goals made/attempted in the scoring run
        /// </summary>
        /// <value></value>
        [TokenValue("fgma")]
        public string FieldGoalsMadeAttempted => FieldGoalsMade + "/" + FieldGoalsAttempted;

        [TokenValue("fta")]
        public string FreeThrowsAttempted => ScoringRunTeam.FreeThrowsAttempted.ToString();

        [TokenValue("ftm")]
        public string FreeThrowsMade => ScoringRunTeam.FreeThrowsMade.ToString();

        [TokenValue("ftma")]
        public string FreeThrowsMadeAttempted => FreeThrowsMade + "/" + FreeThrowsAttempted;
    }
}
