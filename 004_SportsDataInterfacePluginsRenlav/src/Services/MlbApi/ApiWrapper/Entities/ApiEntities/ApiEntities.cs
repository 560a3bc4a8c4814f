/*
 * Maps the JSON of a baseball schedule feed and a live game feed onto plain classes, which
 * Newtonsoft.Json fills by matching the names in the JsonProperty attributes. A schedule date
 * holds a list of games, and each game carries teams, status, venue, content and a linescore. The
 * live feed parts (meta data, live data and game data) hold plays, a boxscore, a linescore,
 * decisions, probable pitchers and a dictionary of players. Several classes reuse others by
 * inheritance: an inning entry reuses the away/home block, and a game-data player reuses Person's
 * id, name and link. Each property starts as an empty string, zero, false or a new empty object or
 * collection, so a field missing from the JSON keeps that start value rather than being null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities
{
    /// <summary>
    /// One date from a schedule response. The count fields are copied as the feed gives them, and
    /// nothing here ties TotalGames or TotalItems to Games.Count.
    /// </summary>
    public class ScheduleDate
    {
        /// <summary>
        /// Kept as raw text and never parsed here, so any caller that needs a calendar date must
        /// parse it.
        /// </summary>
        [JsonProperty("date")]
        public string Date { get; set; } = string.Empty;

        [JsonProperty("totalItems")]
        public int TotalItems { get; set; } = 0;

        [JsonProperty("totalEvents")]
        public int TotalEvents { get; set; } = 0;

        [JsonProperty("totalGames")]
        public int TotalGames { get; set; } = 0;

        [JsonProperty("totalGamesInProgress")]
        public int TotalGamesInProgress { get; set; } = 0;

        /// <summary>
        /// Starts empty, so a date whose JSON has no "games" key yields an empty list. An explicit
        /// JSON null would still replace the list with null under the serializer's default null
        /// handling.
        /// </summary>
        [JsonProperty("games")]
        public List<ScheduleGame> Games { get; set; } = new List<ScheduleGame>();

        [JsonIgnore]
        [JsonProperty("events")]
        public object Events { get; set; } = null;
    }

    /// <summary>
    /// One game on a schedule date. Identifiers, dates and most codes are held as strings, so
    /// comparisons against them are text comparisons.
    /// </summary>
    public class ScheduleGame
    {
        [JsonProperty("description")]
        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// Declared as a string, so a numeric JSON value is stored as its text. For example, 716352
        /// is read as "716352" and must be compared as a string.
        /// </summary>
        [JsonProperty("gamePk")]
        public string GamePk { get; set; } = string.Empty;

        [JsonProperty("link")]
        public string Link { get; set; } = string.Empty;

        [JsonProperty("gameType")]
        public string GameType { get; set; } = string.Empty;

        [JsonProperty("season")]
        public string Season { get; set; } = string.Empty;

        /// <summary>
        /// This date and the reschedule dates below stay unparsed strings. They stay empty when the
        /// feed leaves them out.
        /// </summary>
        [JsonProperty("gameDate")]
        public string GameDate { get; set; } = string.Empty;

        [JsonProperty("officialDate")]
        public string OfficialDate { get; set; } = string.Empty;

        [JsonProperty("rescheduleDate")]
        public string RescheduleDate { get; set; } = string.Empty;

        [JsonProperty("rescheduleGameDate")]
        public string RescheduleGameDate { get; set; } = string.Empty;

        /// <summary>
        /// Nested sections start as new objects, so a chain like game.Teams.Home.Team.Name does not
        /// hit null when a section is absent. It only hits null when the JSON sends null for that
        /// section.
        /// </summary>
        [JsonProperty("teams")]
        public ScheduleTeams Teams { get; set; } = new ScheduleTeams();

        [JsonProperty("linescore")]
        public Linescore Linescore { get; set; } = new Linescore();

        [JsonProperty("status")]
        public ScheduleStatus Status { get; set; } = new ScheduleStatus();

        [JsonProperty("venue")]
        public Venue Venue { get; set; } = new Venue();

        [JsonProperty("content")]
        public Content Content { get; set; } = new Content();

        /// <summary>
        /// Flags default to false, so an absent flag reads the same as an explicit false.
        /// </summary>
        [JsonProperty("isTie")]
        public bool IsTie { get; set; } = false;

        /// <summary>
        /// Integer fields default to zero, so a missing value and a real zero cannot be told apart.
        /// </summary>
        [JsonProperty("gameNumber")]
        public int GameNumber { get; set; } = 0;

        [JsonProperty("publicFacing")]
        public bool PublicFacing { get; set; } = false;

        /// <summary>
        /// Kept as text rather than a bool or enum, so callers match on the feed's own string
        /// codes.
        /// </summary>
        [JsonProperty("doubleHeader")]
        public string DoubleHeader { get; set; } = string.Empty;

        [JsonProperty("gamedayType")]
        public string GamedayType { get; set; } = string.Empty;

        [JsonProperty("tiebreaker")]
        public string Tiebreaker { get; set; } = string.Empty;

        [JsonProperty("calendarEventID")]
        public string CalendarEventID { get; set; } = string.Empty;

        [JsonProperty("seasonDisplay")]
        public string SeasonDisplay { get; set; } = string.Empty;

        [JsonProperty("dayNight")]
        public string DayNight { get; set; } = string.Empty;

        /// <summary>
        /// Read separately from Linescore.ScheduledInnings, and the two are not kept in step here.
        /// </summary>
        [JsonProperty("scheduledInnings")]
        public int ScheduledInnings { get; set; } = 0;

        [JsonProperty("reverseHomeAwayStatus")]
        public bool ReverseHomeAwayStatus { get; set; } = false;

        [JsonProperty("inningBreakLength")]
        public int InningBreakLength { get; set; } = 0;

        [JsonProperty("gamesInSeries")]
        public int GamesInSeries { get; set; } = 0;

        [JsonProperty("seriesGameNumber")]
        public int SeriesGameNumber { get; set; } = 0;

        [JsonProperty("seriesDescription")]
        public string SeriesDescription { get; set; } = string.Empty;

        [JsonProperty("recordSource")]
        public string RecordSource { get; set; } = string.Empty;

        [JsonProperty("ifNecessary")]
        public string IfNecessary { get; set; } = string.Empty;

        [JsonProperty("ifNecessaryDescription")]
        public string IfNecessaryDescription { get; set; } = string.Empty;
    }

    /// <summary>
    /// The game state as the feed's several string codes, with no mapping to an enum in this code.
    /// </summary>
    public class ScheduleStatus
    {
        [JsonProperty("statusCode")]
        public string StatusCode { get; set; } = string.Empty;

        [JsonProperty("abstractGameState")]
        public string AbstractGameState { get; set; } = string.Empty;

        [JsonProperty("codedGameState")]
        public string CodedGameState { get; set; } = string.Empty;

        [JsonProperty("detailedState")]
        public string DetailedState { get; set; } = string.Empty;

        [JsonProperty("startTimeTBD")]
        public bool StartTimeTBD { get; set; } = false;

        [JsonProperty("abstractGameCode")]
        public string AbstractGameCode { get; set; } = string.Empty;

        [JsonProperty("reason")]
        public string Reason { get; set; } = string.Empty;
    }

    /// <summary>
    /// Current game state plus per-inning and per-team scoring. GameFeedLinescore inherits it
    /// unchanged, so the same shape is read from both the schedule and the live feed.
    /// </summary>
    public class Linescore
    {
        [JsonProperty("note")]
        public string Note { get; set; } = string.Empty;

        [JsonProperty("currentInning")]
        public int CurrentInning { get; set; } = 0;

        [JsonProperty("currentInningOrdinal")]
        public string CurrentInningOrdinal { get; set; } = string.Empty;

        [JsonProperty("inningState")]
        public string InningState { get; set; } = string.Empty;

        [JsonProperty("inningHalf")]
        public string InningHalf { get; set; } = string.Empty;

        [JsonProperty("isTopInning")]
        public bool IsTopInning { get; set; } = false;

        [JsonProperty("scheduledInnings")]
        public int ScheduledInnings { get; set; } = 0;

        [JsonProperty("teams")]
        public LinescoreTeams Teams { get; set; } = new LinescoreTeams();

        /// <summary>
        /// Entries keep the JSON array order. Each entry is a LinescoreInning, so it carries away
        /// and home team lines plus its inning number.
        /// </summary>
        [JsonProperty("innings")]
        public List<LinescoreInning> Innings { get; set; } = new List<LinescoreInning>();

        /// <summary>
        /// Balls, strikes and outs are zero when absent, which is the same value as a real empty
        /// count.
        /// </summary>
        [JsonProperty("balls")]
        public int Balls { get; set; } = 0;

        [JsonProperty("strikes")]
        public int Strikes { get; set; } = 0;

        [JsonProperty("outs")]
        public int Outs { get; set; } = 0;

        /// <summary>
        /// Every position is a Person that starts empty, so a slot missing from the JSON yields a
        /// Person with empty fields rather than null.
        /// </summary>
        [JsonProperty("defense")]
        public LinescoreDefense Defense { get; set; } = new LinescoreDefense();

        [JsonProperty("offense")]
        public LinescoreOffense Offense { get; set; } = new LinescoreOffense();
    }

    /// <summary>
    /// Inherits Away and Home from LinescoreTeams. For example,
    /// {"num":3,"ordinalNum":"3rd","away":{"runs":1},"home":{"runs":0}} fills Num, OrdinalNum and
    /// both team lines of one entry.
    /// </summary>
    public class LinescoreInning : LinescoreTeams
    {
        [JsonProperty("num")]
        public int Num { get; set; } = 0;

        [JsonProperty("ordinalNum")]
        public string OrdinalNum { get; set; } = string.Empty;
    }

    /// <summary>
    /// Used both for Linescore.Teams and, through inheritance, for every inning entry.
    /// </summary>
    public class LinescoreTeams
    {
        [JsonProperty("away")]
        public LinescoreTeam Away { get; set; } = new LinescoreTeam();

        [JsonProperty("home")]
        public LinescoreTeam Home { get; set; } = new LinescoreTeam();
    }

    /// <summary>
    /// Each of the four counts is zero when its key is missing.
    /// </summary>
    public class LinescoreTeam
    {
        [JsonProperty("runs")]
        public int Runs { get; set; } = 0;

        [JsonProperty("hits")]
        public int Hits { get; set; } = 0;

        [JsonProperty("errors")]
        public int Errors { get; set; } = 0;

        [JsonProperty("leftOnBase")]
        public int LeftOnBase { get; set; } = 0;
    }

    /// <summary>
    /// The batting side's current team, batter order slot and the Person in each listed role. Roles
    /// not present in the JSON stay as empty Person objects.
    /// </summary>
    public class LinescoreOffense
    {
        [JsonProperty("battingOrder")]
        public int BattingOrder { get; set; } = 0;

        [JsonProperty("team")]
        public Team Team { get; set; } = new Team();

        [JsonProperty("batter")]
        public Person Batter { get; set; } = new Person();

        [JsonProperty("onDeck")]
        public Person OnDeck { get; set; } = new Person();

        [JsonProperty("inHole")]
        public Person InHole { get; set; } = new Person();

        [JsonProperty("first")]
        public Person First { get; set; } = new Person();

        [JsonProperty("second")]
        public Person Second { get; set; } = new Person();

        [JsonProperty("third")]
        public Person Third { get; set; } = new Person();

        [JsonProperty("pitcher")]
        public Person Pitcher { get; set; } = new Person();
    }

    /// <summary>
    /// The fielding side's team and one Person per fielding position, plus its own batter, on-deck
    /// and in-hole entries. These are read independently of the matching entries in
    /// LinescoreOffense.
    /// </summary>
    public class LinescoreDefense
    {
        [JsonProperty("battingOrder")]
        public int BattingOrder { get; set; } = 0;

        [JsonProperty("team")]
        public Team Team { get; set; } = new Team();

        [JsonProperty("pitcher")]
        public Person Pitcher { get; set; } = new Person();

        [JsonProperty("catcher")]
        public Person Catcher { get; set; } = new Person();

        [JsonProperty("first")]
        public Person First { get; set; } = new Person();

        [JsonProperty("second")]
        public Person Second { get; set; } = new Person();

        [JsonProperty("third")]
        public Person Third { get; set; } = new Person();

        [JsonProperty("shortstop")]
        public Person Shortstop { get; set; } = new Person();

        [JsonProperty("left")]
        public Person Left { get; set; } = new Person();

        [JsonProperty("center")]
        public Person Center { get; set; } = new Person();

        [JsonProperty("right")]
        public Person Right { get; set; } = new Person();

        [JsonProperty("batter")]
        public Person Batter { get; set; } = new Person();

        [JsonProperty("onDeck")]
        public Person OnDeck { get; set; } = new Person();

        [JsonProperty("inHole")]
        public Person InHole { get; set; } = new Person();
    }

    /// <summary>
    /// The away/home pair for a schedule game, in the same shape as the linescore and boxscore
    /// pairs.
    /// </summary>
    public class ScheduleTeams
    {
        [JsonProperty("away")]
        public ScheduleTeam Away { get; set; } = new ScheduleTeam();

        [JsonProperty("home")]
        public ScheduleTeam Home { get; set; } = new ScheduleTeam();
    }

    /// <summary>
    /// Shared reference to a player used across linescores, decisions, credits and boxscores. The
    /// id is text, so a numeric JSON id is stored as its digits.
    /// </summary>
    public class Person
    {
        [JsonProperty("id")]
        public string Id { get; set; } = string.Empty;

        [JsonProperty("fullName")]
        public string FullName { get; set; } = string.Empty;

        [JsonProperty("link")]
        public string Link { get; set; } = string.Empty;
    }

    /// <summary>
    /// Team identity plus a win/loss record. It serves as the base of GameDataTeam and is embedded
    /// in schedule, linescore and boxscore types.
    /// </summary>
    public class Team
    {
        [JsonProperty("id")]
        public string Id { get; set; } = string.Empty;

        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;

        [JsonProperty("link")]
        public string Link { get; set; } = string.Empty;

        [JsonProperty("abbreviation")]
        public string Abbreviation { get; set; } = string.Empty;

        [JsonProperty("teamName")]
        public string TeamName { get; set; } = string.Empty;

        [JsonProperty("franchiseName")]
        public string FranchiseName { get; set; } = string.Empty;

        [JsonProperty("record")]
        public Record Record { get; set; } = new Record();
    }

    public class Venue
    {
        [JsonProperty("id")]
        public string Id { get; set; } = string.Empty;

        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;

        [JsonProperty("link")]
        public string Link { get; set; } = string.Empty;
    }

    public class Content
    {
        [JsonProperty("link")]
        public string Link { get; set; } = string.Empty;
    }

    /// <summary>
    /// Plain win and loss counts, zero when absent.
    /// </summary>
    public class Record
    {
        [JsonProperty("wins")]
        public int Wins { get; set; } = 0;

        [JsonProperty("losses")]
        public int Losses { get; set; } = 0;
    }

    /// <summary>
    /// Adds ties and the percentage. Pct is copied as the feed's text and is not computed from Wins
    /// and Losses here.
    /// </summary>
    public class LeagueRecord : Record
    {
        [JsonProperty("ties")]
        public int Ties { get; set; } = 0;

        [JsonProperty("pct")]
        public string Pct { get; set; } = string.Empty;
    }

    /// <summary>
    /// One side of a schedule game, with its team, score, winner flag and league record. Score and
    /// IsWinner come from the feed and are not derived from each other.
    /// </summary>
    public class ScheduleTeam
    {
        [JsonProperty("isWinner")]
        public bool IsWinner { get; set; } = false;

        [JsonProperty("team")]
        public Team Team { get; set; } = new Team();

        [JsonProperty("score")]
        public int Score { get; set; } = 0;

        [JsonProperty("splitSquad")]
        public bool SplitSquad { get; set; } = false;

        [JsonProperty("seriesNumber")]
        public int SeriesNumber { get; set; } = 0;

        [JsonProperty("leagueRecord")]
        public LeagueRecord LeagueRecord { get; set; } = new LeagueRecord();
    }

    /// <summary>
    /// Live feed metadata. Wait is an integer copied as given, and the event lists are kept as the
    /// feed's plain strings.
    /// </summary>
    public class GameFeedMetaData
    {
        [JsonProperty("wait")]
        public int Wait { get; set; } = 0;

        [JsonProperty("timeStamp")]
        public string TimeStamp { get; set; } = string.Empty;

        [JsonProperty("gameEvents")]
        public List<string> GameEvents { get; set; } = new List<string>();

        [JsonProperty("logicalEvents")]
        public List<string> LogicalEvents { get; set; } = new List<string>();
    }

    /// <summary>
    /// Groups the four sections of live game data. Each section starts empty, so a feed missing one
    /// still yields an object to read.
    /// </summary>
    public class GameFeedLiveData
    {
        [JsonProperty("plays")]
        public GameFeedPlays Plays { get; set; } = new GameFeedPlays();

        [JsonProperty("boxscore")]
        public GameFeedBoxscore Boxscore { get; set; } = new GameFeedBoxscore();

        [JsonProperty("linescore")]
        public GameFeedLinescore Linescore { get; set; } = new GameFeedLinescore();

        [JsonProperty("decisions")]
        public GameFeedDecisions Decisions { get; set; } = new GameFeedDecisions();
    }

    /// <summary>
    /// The winning, losing and save pitchers. A decision the feed leaves out stays an empty Person
    /// rather than null.
    /// </summary>
    public class GameFeedDecisions
    {
        [JsonProperty("winner")]
        public Person Winner { get; set; } = new Person();

        [JsonProperty("loser")]
        public Person Loser { get; set; } = new Person();

        [JsonProperty("save")]
        public Person Save { get; set; } = new Person();
    }

    /// <summary>
    /// Adds no members, so it deserializes exactly like Linescore.
    /// </summary>
    public class GameFeedLinescore : Linescore
    {
        
    }

    /// <summary>
    /// Every play in the order of the JSON array.
    /// </summary>
    public class GameFeedPlays
    {
        [JsonProperty("allPlays")]
        public List<Play> AllPlays { get; set; } = new List<Play>();
    }

    public class GameFeedBoxscore
    {
        [JsonProperty("teams")]
        public BoxscoreTeams Teams { get; set; } = new BoxscoreTeams();
    }

    /// <summary>
    /// Static game data: type, venue, start time, status, players, probable pitchers and teams.
    /// </summary>
    public class GameFeedGameData
    {
        [JsonProperty("game")]
        public GameDataGame Game { get; set; } = new GameDataGame();

        [JsonProperty("venue")]
        public GameDataVenue Venue { get; set; } = new GameDataVenue();

        [JsonProperty("datetime")]
        public GameDataDateTime Datetime { get; set; } = new GameDataDateTime();

        [JsonProperty("status")]
        public GameDataStatus Status { get; set; } = new GameDataStatus();

        /// <summary>
        /// Keyed by the property names of the JSON "players" object, so lookups must use those
        /// exact key strings.
        /// </summary>
        [JsonProperty("players")]
        public Dictionary<string, GameDataPlayer> Players { get; set; } = new Dictionary<string, GameDataPlayer>();

        [JsonProperty("probablePitchers")]
        public GameDataProbables ProbablePitchers { get; set; } = new GameDataProbables(); 
        
        [JsonProperty("teams")]
        public GameDataTeams Teams { get; set; } = new GameDataTeams();
    }

    /// <summary>
    /// Only the game type code is read from the game block.
    /// </summary>
    public class GameDataGame
    {
        [JsonProperty("type")]
        public string Type { get; set; } = string.Empty;
    }

    /// <summary>
    /// Venue name and a postal location, all held as text.
    /// </summary>
    public class GameDataVenue
    {
        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;

        [JsonProperty("location")]
        public Location Location { get; set; } = new Location();
    }

    public class Location
    {
        [JsonProperty("address1")]
        public string Address1 { get; set; } = string.Empty;

        [JsonProperty("city")]
        public string City { get; set; } = string.Empty;

        [JsonProperty("state")]
        public string State { get; set; } = string.Empty;

        [JsonProperty("stateAbbrev")]
        public string StateAbbrev { get; set; } = string.Empty;
    }

    public class GameDataStatus
    {
        [JsonProperty("detailedState")]
        public string DetailedState { get; set; } = string.Empty;

        [JsonProperty("statusCode")]
        public string StatusCode { get; set; } = string.Empty;

        [JsonProperty("abstractGameCode")]
        public string AbstractGameCode { get; set; } = string.Empty;
    }

    /// <summary>
    /// Inside this class the property name DateTime hides the System type, so any code added here
    /// must write System.DateTime to reach the type.
    /// </summary>
    public class GameDataDateTime
    {
        [JsonProperty("dateTime")]
        public string DateTime { get; set; } = string.Empty;
    }

    /// <summary>
    /// The announced starters for each side. A side with no announcement stays an empty Person.
    /// </summary>
    public class GameDataProbables
    {
        [JsonProperty("away")]
        public Person Away { get; set; } = new Person();

        [JsonProperty("home")]
        public Person Home { get; set; } = new Person();
    }

    /// <summary>
    /// Inherits Id, FullName and Link from Person, so one JSON player object fills both the base
    /// and the added name and position fields.
    /// </summary>
    public class GameDataPlayer : Person
    {
        [JsonProperty("firstName")]
        public string FirstName { get; set; } = string.Empty;

        [JsonProperty("lastName")]
        public string LastName { get; set; } = string.Empty;

        [JsonProperty("useName")]
        public string UseName { get; set; } = string.Empty;

        [JsonProperty("initLastName")]
        public string InitLastName { get; set; } = string.Empty;

        /// <summary>
        /// Held as text, so a value sent as "07" keeps its leading zero.
        /// </summary>
        [JsonProperty("primaryNumber")]
        public string PrimaryNumber { get; set; } =  string.Empty;

        [JsonProperty("primaryPosition")]
        public PlayerPosition PrimaryPosition { get; set; } = new PlayerPosition();
         
        [JsonProperty("batSide")]
        public PlayerHandSide BatSide { get; set; } = new PlayerHandSide();

        [JsonProperty("pitchHand")]
        public PlayerHandSide PitchHand { get; set; } = new PlayerHandSide();
    }

    /// <summary>
    /// Code and description pair shared by batting side and pitching hand.
    /// </summary>
    public class PlayerHandSide
    {
        [JsonProperty("code")]
        public string Code { get; set; } = string.Empty;

        [JsonProperty("description")]
        public string Description { get; set; } = string.Empty;
    }

    /// <summary>
    /// The away/home pair of game-data teams.
    /// </summary>
    public class GameDataTeams
    {
        [JsonProperty("away")]
        public GameDataTeam Away { get; set; } = new GameDataTeam();

        [JsonProperty("home")]
        public GameDataTeam Home { get; set; } = new GameDataTeam();
    }

    /// <summary>
    /// Adds nothing to Team, so it reads the same JSON fields.
    /// </summary>
    public class GameDataTeam : Team
    {

    }

    public class BoxscoreTeams
    {
        [JsonProperty("away")]
        public BoxscoreTeam Away { get; set; } = new BoxscoreTeam();

        [JsonProperty("home")]
        public BoxscoreTeam Home { get; set; } = new BoxscoreTeam();
    }

    /// <summary>
    /// A team's boxscore side. Players is keyed by the JSON object's property names, and
    /// BattingOrder and Pitchers are string lists copied in feed order.
    /// </summary>
    public class BoxscoreTeam
    {
        [JsonProperty("team")]
        public Team Team { get; set; } = new Team();

        [JsonProperty("players")]
        public Dictionary<string, BoxscorePlayer> Players { get; set; } = new Dictionary<string, BoxscorePlayer>();

        [JsonProperty("battingOrder")]
        public List<string> BattingOrder { get; set; } = new List<string>();

        [JsonProperty("pitchers")]
        public List<string> Pitchers { get; set; } = new List<string>();
    }

    /// <summary>
    /// One boxscore entry. Stats and SeasonStats share a type, and BattingOrder is text here while
    /// the linescore sides hold it as an integer.
    /// </summary>
    public class BoxscorePlayer
    {
        [JsonProperty("person")]
        public Person Person {  get; set; } = new Person();

        [JsonProperty("stats")]
        public Stats Stats { get; set; } = new Stats();

        [JsonProperty("seasonStats")]
        public Stats SeasonStats { get; set; } = new Stats();

        [JsonProperty("battingOrder")]
        public string BattingOrder { get; set; } = string.Empty;

        [JsonProperty("position")]
        public PlayerPosition Position { get; set; } = new PlayerPosition();
    }

    /// <summary>
    /// One plate appearance from the live feed, with its result, context, matchup, count and nested
    /// events, runners and credits.
    /// </summary>
    public class Play
    {
        [JsonProperty("result")]
        public PlayResult Result { get; set; } = new PlayResult();

        [JsonProperty("about")]
        public PlayAbout About { get; set; } = new PlayAbout();

        [JsonProperty("matchup")]
        public PlayMatchup Matchup { get; set; } = new PlayMatchup();

        [JsonProperty("count")]
        public PlayCount Count { get; set; } = new PlayCount();

        /// <summary>
        /// Copied from the feed and not checked against the play's position in AllPlays.
        /// </summary>
        [JsonProperty("atBatIndex")]
        public int AtBatIndex { get; set; } = 0;

        /// <summary>
        /// This list and the two below have no setter, so Json.NET adds the array items into the
        /// list created by the initializer. Without that initializer the getter would return null,
        /// and the serializer would have no list to fill.
        /// </summary>
        [JsonProperty("playEvents")]
        public List<PlayEvent> PlayEvents { get; } = new List<PlayEvent>(); 

        [JsonProperty("runners")]
        public List<PlayRunner> Runners { get; } = new List<PlayRunner>();

        [JsonProperty("credits")]
        public List<PlayCredit> Credits { get; } = new List<PlayCredit>();
    }

    /// <summary>
    /// A player credited in a play, with the credit kept as the feed's text code.
    /// </summary>
    public class PlayCredit
    {
        [JsonProperty("player")]
        public Person Player { get; set; } = new Person();

        [JsonProperty("credit")]
        public string Credit { get; set; } = string.Empty;
    }

    /// <summary>
    /// One runner's movement and details within a play. Both start as new objects, so an absent
    /// section is still readable.
    /// </summary>
    public class PlayRunner
    {
        [JsonProperty("movement")]
        public PlayRunnerMovement Movement { get; set; } = new PlayRunnerMovement();

        [JsonProperty("details")]
        public PlayRunnerDetails Details { get; set; } = new PlayRunnerDetails();
    }
}
