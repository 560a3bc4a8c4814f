/*
 * Plugs the Renlavan NBA data source into the shared basketball page framework. The constructor
 * hands the data service to the base class and keeps its own typed reference. It then registers,
 * by string key, each page context with its properties type, editor control type and context
 * factory. Linked report variables are attached to some of those keys, and five user elements are
 * registered with their properties, state, control, editor and tokenizer types. The IST standings
 * factories build their contexts from this service, the stored data service and the index or block
 * values of the page-number match.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Basketball.Projects;
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Domain.Sports.Basketball.Tokens;
using SportsDataInterface.Domain.Sports.Basketball.UserElements;
using SportsDataInterface.Domain.Sports.Common.Projects;
using SportsDataInterface.Plugins.RenlavanNba.Domain.Projects;
using SportsDataInterface.Plugins.RenlavanNba.Domain.UserElements;
using SportsDataInterface.Plugins.RenlavanNba.Presentation.UserControls;
using SportsDataInterface.Presentation.Common.UserControls;
using SportsDataInterface.Presentation.Sports.Basketball.UserControls.Views;
using SportsDataInterface.Presentation.Sports.Basketball.UserControls.Views.UserElements;
using SportsDataInterface.Presentation.Sports.Common.UserControls.Views;
using SportsDataInterface.Presentation.Sports.Common.UserControls.Views.UserElements;

namespace SportsDataInterface.Plugins.RenlavanNba.Services
{
    /// <summary>
    /// Registers the NBA page contexts, linked report variables and user elements with the
    /// basketball page service base, using the Renlavan data service for every context it builds.
    /// </summary>
    public class RenlavanNbaPageService : BasketballPageService
    {
        /// <summary>
        /// Kept as the concrete Renlavan type, which the base constructor also receives, so the
        /// context factories can pass it to the NBA-specific context classes.
        /// </summary>
        private RenlavanNbaDataService _dataService;

        /// <summary>
        /// The same Renlavan instance is given to the base constructor and stored locally, so
        /// base-class logic and the NBA-specific contexts built here work against one data service.
        /// </summary>
        public RenlavanNbaPageService(RenlavanNbaDataService dataService) : base(dataService)
        {
            // Assigned before any factory delegate is registered, so a factory run at any point
            // afterwards reads this service rather than null.
            _dataService = dataService;

            // Arguments are the context key, the group it is listed under ("Selected Game",
            // "Standings" or "Scoreboard"), its label within that group, the page properties type,
            // the editor control type and the factory delegate. The key strings are reused by the
            // linked report variable registrations below, so renaming a key here must be matched
            // there.
            this.RegisterPageContext("SelectedGame", "Selected Game", "Game", typeof(PageProperties), typeof(SinglePageEditorControl), this.GetGameContext);
            // Team and player contexts share TeamPageEditorControl, and starters and on-court
            // share TeamByPositionPageEditorControl, so only the properties type and the factory
            // tell each pair apart.
            this.RegisterPageContext("SelectedGameTeam", "Selected Game", "Team", typeof(TeamPageProperties), typeof(TeamPageEditorControl), this.GetGameTeamContext);
            this.RegisterPageContext("SelectedGamePlayer", "Selected Game", "Player", typeof(PlayerPageProperties), typeof(TeamPageEditorControl), this.GetGamePlayerContext);
            this.RegisterPageContext("SelectedGameStarters", "Selected Game", "Starters", typeof(GameStartersPageProperties), typeof(TeamByPositionPageEditorControl), this.GetGameStartersContext);
            this.RegisterPageContext("SelectedGameOnCourt", "Selected Game", "On Court", typeof(GameOnCourtPageProperties), typeof(TeamByPositionPageEditorControl), this.GetGameOnCourtContext);
            this.RegisterPageContext("SelectedGameScoringRuns", "Selected Game", "Scoring Runs", typeof(ScoringRunsPageProperties), typeof(ScoringRunsPageEditorControl), this.GetGameScoringRunsContext);
            // Player and team shot charts share ShotChartPageEditorControl but each has its own
            // NBA properties type.
            this.RegisterPageContext("SelectedGamePlayerShots", "Selected Game", "Player Shots", typeof(NbaPlayerShotChartPageProperties), typeof(ShotChartPageEditorControl), this.GetGamePlayerShotsContext);
            this.RegisterPageContext("SelectedGameTeamShots", "Selected Game", "Team Shots", typeof(NbaTeamShotChartPageProperties), typeof(ShotChartPageEditorControl), this.GetGameTeamShotsContext);
            this.RegisterPageContext("SelectedGameLeaders", "Selected Game", "Game Leaders", typeof(NbaGameLeadersPageProperties), typeof(GameLeadersPageEditorControl), this.GetGameLeadersContext);
            this.RegisterPageContext("SelectedGameTeamLeaders", "Selected Game", "Team Leaders", typeof(NbaTeamLeadersPageProperties), typeof(TeamLeadersPageEditorControl), this.GetGameTeamLeadersContext);
            this.RegisterPageContext("LeagueStandings", "Standings", "League", typeof(NbaLeagueStandingsPageProperties), typeof(SinglePageEditorControl), this.GetStandingsLeagueContext);
            // Conference and division standings use DoublePageEditorControl, unlike league
            // standings, which uses SinglePageEditorControl.
            this.RegisterPageContext("ConferenceStandings", "Standings", "Conference", typeof(NbaConferenceStandingsPageProperties), typeof(DoublePageEditorControl), this.GetStandingsConferenceContext);
            this.RegisterPageContext("DivisionStandings", "Standings", "Division", typeof(NbaDivisionStandingsPageProperties), typeof(DoublePageEditorControl), this.GetStandingsDivisionContext);
            // The IST variants reuse the normal conference and division properties types and
            // editors; they differ only in key, label and factory.
            this.RegisterPageContext("ConferenceStandingsIst", "Standings", "Conference (IST)", typeof(NbaConferenceStandingsPageProperties), typeof(DoublePageEditorControl), this.GetIstStandingsConferenceContext);
            this.RegisterPageContext("DivisionStandingsIst", "Standings", "Division (IST)", typeof(NbaDivisionStandingsPageProperties), typeof(DoublePageEditorControl), this.GetIstStandingsDivisionContext);
            this.RegisterPageContext("LeagueScoreboard", "Scoreboard", "League", typeof(NbaLeagueScoreboardPageProperties), typeof(NbaLeagueScoreboardPageEditorControl), this.GetScoreboardLeagueContext);
            this.RegisterPageContext("ConferenceScoreboard", "Scoreboard", "Conference", typeof(NbaConferenceScoreboardPageProperties), typeof(NbaConferenceScoreboardPageEditorControl), this.GetScoreboardConferenceContext);

            // Arguments are the context key, an entity kind ("Team" or "Player"), a "Page." path,
            // a display label and a flag. Each selected-game context that carries a team gets both
            // Page.Team and Page.OpponentTeam.
            this.RegisterLinkedReportVariable("SelectedGameTeam", "Team", "Page.Team", "Team (Page Context)", false);
            this.RegisterLinkedReportVariable("SelectedGameTeam", "Team", "Page.OpponentTeam", "Opponent Team (Page Context)", false);
            this.RegisterLinkedReportVariable("SelectedGamePlayer", "Player", "Page.Player", "Player (Page Context)", false);
            this.RegisterLinkedReportVariable("SelectedGamePlayer", "Team", "Page.Team", "Team (Page Context)", false);
            this.RegisterLinkedReportVariable("SelectedGamePlayer", "Team", "Page.OpponentTeam", "Opponent Team (Page Context)", false);
            // Starters and on-court expose a Page.Players path rather than Page.Player, each with
            // its own label.
            this.RegisterLinkedReportVariable("SelectedGameStarters", "Player", "Page.Players", "Starters (Page Context)", false);
            this.RegisterLinkedReportVariable("SelectedGameStarters", "Team", "Page.Team", "Team (Page Context)", false);
            this.RegisterLinkedReportVariable("SelectedGameStarters", "Team", "Page.OpponentTeam", "Opponent Team (Page Context)", false);
            this.RegisterLinkedReportVariable("SelectedGameOnCourt", "Player", "Page.Players", "On Court (Page Context)", false);
            this.RegisterLinkedReportVariable("SelectedGameOnCourt", "Team", "Page.Team", "Team (Page Context)", false);
            this.RegisterLinkedReportVariable("SelectedGameOnCourt", "Team", "Page.OpponentTeam", "Opponent Team (Page Context)", false);
            // All five standings contexts link only Page.Teams, and these are the only
            // registrations that pass true as the last argument; every selected-game registration
            // passes false.
            this.RegisterLinkedReportVariable("LeagueStandings", "Team", "Page.Teams", "Teams (Page Context)", true);
            this.RegisterLinkedReportVariable("ConferenceStandings", "Team", "Page.Teams", "Teams (Page Context)", true);
            this.RegisterLinkedReportVariable("DivisionStandings", "Team", "Page.Teams", "Teams (Page Context)", true);
            this.RegisterLinkedReportVariable("ConferenceStandingsIst", "Team", "Page.Teams", "Teams (Page Context)", true);
            this.RegisterLinkedReportVariable("DivisionStandingsIst", "Team", "Page.Teams", "Teams (Page Context)", true);

            // Arguments are the element id, a short lowercase name, the display name, then the
            // properties, state, display control, editor control and tokenizer types.
            this.RegisterUserElement(
                "BasketballTeamFilter",
                "teams",
                "Team Filter",
                typeof(BasketballTeamFilterProperties),
                typeof(NbaTeamFilterState),
                typeof(TeamFilterControl),
                typeof(TeamFilterEditorControl),
                typeof(TeamFilterTokenizer)
            );

            this.RegisterUserElement(
                "BasketballPlayerFilter",
                "players",
                "Player Filter",
                typeof(BasketballPlayerFilterProperties),
                typeof(NbaPlayerFilterState),
                typeof(PlayerFilterControl),
                typeof(PlayerFilterEditorControl),
                typeof(PlayerFilterTokenizer)
            );

            // The stat filter uses the generic BasketballStatFilterState, while the team, player
            // and lineups filters and the stat grid each use an NBA-specific state type.
            this.RegisterUserElement(
                "BasketballStatFilter",
                "stats",
                "Stat Filter",
                typeof(BasketballStatFilterProperties),
                typeof(BasketballStatFilterState),
                typeof(StatFilterControl),
                typeof(StatFilterEditorControl),
                typeof(StatFilterTokenizer)
            );

            // The lineups filter uses basketball-level control and editor types, where the other
            // filters use the plain control names.
            this.RegisterUserElement(
                "BasketballLineupsFilter",
                "lineups",
                "Lineups Filter",
                typeof(BasketballLineupsFilterProperties),
                typeof(NbaLineupsFilterState),
                typeof(BasketballLineupsFilterControl),
                typeof(BasketballLineupsFilterEditorControl),
                typeof(LineupsFilterTokenizer)
            );

            // The stat grid is the only element here that is not a filter; it still follows the
            // same argument order.
            this.RegisterUserElement(
                "BasketballStatGrid",
                "statgrid",
                "Stat Grid",
                typeof(BasketballStatGridProperties),
                typeof(NbaStatGridState),
                typeof(StatGridControl),
                typeof(StatGridEditorControl),
                typeof(StatGridTokenizer)
            );
        }

        /// <summary>
        /// Builds the IST conference standings context from this page service, the Renlavan data
        /// service and the match index; the page argument is not used.
        /// </summary>
        private PageContextData GetIstStandingsConferenceContext(Page page, PageNumberMatch match) => new RenlavanNbaIstStandingsConferenceContext(this, _dataService, match.Index);
        /// <summary>
        /// Like the conference factory, but it also passes match.Block to the division context; the
        /// page argument is again unused.
        /// </summary>
        private PageContextData GetIstStandingsDivisionContext(Page page, PageNumberMatch match) => new RenlavanNbaIstStandingsDivisionContext(this, _dataService, match.Index, match.Block);
        /// <summary>
        /// Both overrides return the constants declared below.
        /// </summary>
        public override string Id { get => _Id; }
        public override string Name { get => _Name; }

        /// <summary>
        /// Fixed identifier returned by Id; changing it changes the identity this service reports.
        /// </summary>
        private const string _Id = "63cbf323-bd83-4e79-bb39-bd9c6f95473b";
        private const string _Name = "Renlavan NBA";
    }
}
