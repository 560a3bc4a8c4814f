/*
 * Sets up the baseball page service for this MLB plugin by making every registration inside the
 * constructor. It registers the page contexts on offer, the report variables each context exposes
 * and the filter user elements, then supplies a fixed identifier and display name. Each page
 * context pairs a key, a group and a label with a properties type, an editor control type and a
 * handler method. Report variables point back to those context keys, and user elements tie
 * control, state and tokenizer types together, so the calls read as one registration table.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Baseball.Projects;
using SportsDataInterface.Domain.Sports.Baseball.Services;
using SportsDataInterface.Domain.Sports.Baseball.Tokens;
using SportsDataInterface.Domain.Sports.Baseball.UserElements;
using SportsDataInterface.Domain.Sports.Common.Projects;
using SportsDataInterface.Plugins.RenlavanMlb.Domain.Projects;
using SportsDataInterface.Plugins.RenlavanMlb.Domain.UserElements;
using SportsDataInterface.Plugins.RenlavanMlb.Presentation.UserControls;
using SportsDataInterface.Presentation.Common.UserControls;
using SportsDataInterface.Presentation.Sports.Baseball.UserControls;
using SportsDataInterface.Presentation.Sports.Common.UserControls.Views;
using SportsDataInterface.Presentation.Sports.Common.UserControls.Views.UserElements;
using Views = SportsDataInterface.Presentation.Sports.Common.UserControls.Views;
using BaseballViews = SportsDataInterface.Presentation.Sports.Baseball.UserControls.Views.UserElements;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services
{
    /// <summary>
    /// Adds no state of its own. The data service it receives goes only to the base constructor;
    /// the rest is registration calls and two constant properties.
    /// </summary>
    public class RenlavanMlbPageService : BaseballPageService
    {
        #region Constructors

        public RenlavanMlbPageService(RenlavanMlbDataService dataService)
            : base(dataService)
        {
            #region Page Contexts

            // Each context gets a unique key (used again by the report variables below), a group
            // name, a label, a settings type, an editor control type and a handler. The first four
            // Selected Game contexts share the plain page properties and single-page editor and
            // differ only in their handler.
            RegisterPageContext("SelectedGame", "Selected Game", "Game",
                typeof(PageProperties), typeof(SinglePageEditorControl),
                GetGameContext);

            RegisterPageContext("SelectedGameCurrentBatter", "Selected Game", "Current Batter",
                typeof(PageProperties), typeof(SinglePageEditorControl),
                GetGameCurrentBatterContext);

            RegisterPageContext("SelectedGameCurrentPitcher", "Selected Game", "Current Pitcher",
                typeof(PageProperties), typeof(SinglePageEditorControl),
                GetGameCurrentPitcherContext);

            RegisterPageContext("SelectedGameCurrentDueups", "Selected Game", "Current Due Up",
                typeof(PageProperties), typeof(SinglePageEditorControl),
                GetGameCurrentDueupContext);

            // Team and player contexts each have their own properties type, but both use the team
            // page editor control.
            RegisterPageContext("SelectedGameTeam", "Selected Game", "Team",
                typeof(TeamPageProperties), typeof(Views.TeamPageEditorControl),
                GetGameTeamContext);

            RegisterPageContext("SelectedGamePlayer", "Selected Game", "Player",
                typeof(PlayerPageProperties), typeof(Views.TeamPageEditorControl),
                GetGamePlayerContext);

            // Lineups, due ups and pitchers each get a dedicated pairing of properties type and
            // editor control.
            RegisterPageContext("SelectedGameLineups", "Selected Game", "Lineups",
                typeof(LineupsPageProperties), typeof(LineupsPageEditorControl),
                GetGameLineupsContext);

            RegisterPageContext("SelectedGameDueups", "Selected Game", "Due Ups",
                typeof(DueupsPageProperties), typeof(DueupsPageEditorControl),
                GetGameDueupsContext);

            RegisterPageContext("SelectedGamePitchers", "Selected Game", "Pitchers",
                typeof(PitchersPageProperties), typeof(PitchersPageEditorControl),
                GetGamePitchersContext);

            // Batter vs pitcher has its own properties type but uses the single-page editor.
            RegisterPageContext("SelectedGameBatterVsPitcher", "Selected Game", "Batter vs Pitcher",
                typeof(BatterVsPitcherPageProperties), typeof(SinglePageEditorControl),
                GetGameBatterVsPitcherContext);

            // Player comparison is the last of the eleven contexts in the Selected Game group.
            RegisterPageContext("SelectedGamePlayerComparison", "Selected Game", "Player Comparison",
                typeof(PlayerComparisonPageProperties), typeof(PlayerComparisonPageEditorControl),
                GetGamePlayerComparisonContext);

            #endregion
            #region (MLB) Standings Page Contexts

            // The standings contexts use MLB-specific properties types. Division standings edits
            // through the double-page editor rather than a dedicated control.
            RegisterPageContext("ConferenceStandings", "Standings", "Conference",
                typeof(MlbConferenceStandingsPageProperties), typeof(ConferenceStandingsPageEditorControl),
                GetStandingsConferenceContext);

            RegisterPageContext("DivisionStandings", "Standings", "Division",
                typeof(MlbDivisionStandingsPageProperties), typeof(DoublePageEditorControl),
                GetStandingsDivisionContext);

            #endregion
            #region (MLB) Scoreboard Page Contexts

            // Both scoreboard contexts have MLB-specific editor controls as well as MLB-specific
            // properties types.
            RegisterPageContext("LeagueScoreboard", "Scoreboard", "League",
                typeof(MlbLeagueScoreboardPageProperties), typeof(MlbLeagueScoreboardPageEditorControl),
                GetScoreboardLeagueContext);

            RegisterPageContext("ConferenceScoreboard", "Scoreboard", "Conference",
                typeof(MlbConferenceScoreboardPageProperties), typeof(MlbConferenceScoreboardPageEditorControl),
                GetScoreboardConferenceContext);

            #endregion
            #region Report Variables

            // Each report variable names a context key, an entity kind (Team or Player), a path
            // under Page, a label and a flag. Every key here matches a context registered above,
            // so renaming a context key means changing these strings too. Eight contexts get no
            // variables: the plain game context, the three current-state contexts, batter vs
            // pitcher, player comparison and both scoreboards.
            RegisterLinkedReportVariable("SelectedGameTeam", "Team", "Page.Team",
                "Team (Page Context)", false);

            RegisterLinkedReportVariable("SelectedGameTeam", "Team", "Page.OpponentTeam",
                "Opponent Team (Page Context)", false);

            RegisterLinkedReportVariable("SelectedGameTeam", "Player", "Page.StartingPitcher",
                "Starting Pitcher (Page Context)", false);

            RegisterLinkedReportVariable("SelectedGameTeam", "Player", "Page.CurrentPitcher",
                "Current Pitcher (Page Context)", false);


            // The player context exposes the same four team and pitcher paths as the team context,
            // plus Page.Player, for five variables.
            RegisterLinkedReportVariable("SelectedGamePlayer", "Player", "Page.Player",
                "Player (Page Context)", false);

            RegisterLinkedReportVariable("SelectedGamePlayer", "Player", "Page.StartingPitcher",
                "Starting Pitcher (Page Context)", false);

            RegisterLinkedReportVariable("SelectedGamePlayer", "Player", "Page.CurrentPitcher",
                "Current Pitcher (Page Context)", false);

            RegisterLinkedReportVariable("SelectedGamePlayer", "Team", "Page.Team",
                "Team (Page Context)", false);

            RegisterLinkedReportVariable("SelectedGamePlayer", "Team", "Page.OpponentTeam",
                "Opponent Team (Page Context)", false);


            // Lineups, due ups and pitchers each register the same five variables. The flag is
            // true only for the plural paths Page.Players and Page.Teams and false for every
            // single-entity path.
            RegisterLinkedReportVariable("SelectedGameLineups", "Player", "Page.Players",
                "Players (Page Context)", true);

            RegisterLinkedReportVariable("SelectedGameLineups", "Player", "Page.StartingPitcher",
                "Starting Pitcher (Page Context)", false);

            RegisterLinkedReportVariable("SelectedGameLineups", "Player", "Page.CurrentPitcher",
                "Current Pitcher (Page Context)", false);

            RegisterLinkedReportVariable("SelectedGameLineups", "Team", "Page.Team",
                "Team (Page Context)", false);

            RegisterLinkedReportVariable("SelectedGameLineups", "Team", "Page.OpponentTeam",
                "Opponent Team (Page Context)", false);


            RegisterLinkedReportVariable("SelectedGameDueups", "Player", "Page.Players",
                "Players (Page Context)", true);

            RegisterLinkedReportVariable("SelectedGameDueups", "Player", "Page.StartingPitcher",
                "Starting Pitcher (Page Context)", false);

            RegisterLinkedReportVariable("SelectedGameDueups", "Player", "Page.CurrentPitcher",
                "Current Pitcher (Page Context)", false);

            RegisterLinkedReportVariable("SelectedGameDueups", "Team", "Page.Team",
                "Team (Page Context)", false);

            RegisterLinkedReportVariable("SelectedGameDueups", "Team", "Page.OpponentTeam",
                "Opponent Team (Page Context)", false);


            RegisterLinkedReportVariable("SelectedGamePitchers", "Player", "Page.Players",
                "Players (Page Context)", true);

            RegisterLinkedReportVariable("SelectedGamePitchers", "Player", "Page.StartingPitcher",
                "Starting Pitcher (Page Context)", false);

            RegisterLinkedReportVariable("SelectedGamePitchers", "Player", "Page.CurrentPitcher",
                "Current Pitcher (Page Context)", false);

            RegisterLinkedReportVariable("SelectedGamePitchers", "Team", "Page.Team",
                "Team (Page Context)", false);

            RegisterLinkedReportVariable("SelectedGamePitchers", "Team", "Page.OpponentTeam",
                "Opponent Team (Page Context)", false);

            // Both standings contexts expose only Page.Teams, with the flag set.
            RegisterLinkedReportVariable("ConferenceStandings", "Team", "Page.Teams",
                "Teams (Page Context)", true);

            RegisterLinkedReportVariable("DivisionStandings", "Team", "Page.Teams",
                "Teams (Page Context)", true);

            #endregion
            #region User Elements

            // Each user element gets a key, a short lowercase name and a label, then its
            // properties, state, view control, editor control and tokenizer types. The team,
            // player and lineups filters use MLB-specific state types; the hitting and pitching
            // filters use generic baseball state types.
            RegisterUserElement("BaseballTeamFilter", "teams", "Team Filter",
                typeof(BaseballTeamFilterProperties), typeof(MlbTeamFilterState),
                typeof(TeamFilterControl), typeof(TeamFilterEditorControl),
                typeof(TeamFilterTokenizer));

            RegisterUserElement("BaseballPlayerFilter", "players", "Player Filter",
                typeof(BaseballPlayerFilterProperties), typeof(MlbPlayerFilterState),
                typeof(PlayerFilterControl), typeof(BaseballViews.BaseballPlayerFilterEditorControl),
                typeof(PlayerFilterTokenizer));

            // The hitting and pitching filters share the stat filter control and editor and differ
            // only in their properties, state and tokenizer types.
            RegisterUserElement("BaseballHittingFilter", "hitting", "Hitting Filter",
                typeof(BaseballHittingFilterProperties), typeof(BaseballHittingFilterState),
                typeof(StatFilterControl), typeof(StatFilterEditorControl),
                typeof(HittingFilterTokenizer));

            RegisterUserElement("BaseballPitchingFilter", "pitching", "Pitching Filter",
                typeof(BaseballPitchingFilterProperties), typeof(BaseballPitchingFilterState),
                typeof(StatFilterControl), typeof(StatFilterEditorControl),
                typeof(PitchingFilterTokenizer));

            // The lineups filter takes its view and editor controls from the baseball views
            // namespace, not the common one.
            RegisterUserElement("BaseballLineupsFilter", "lineups", "Lineups Filter",
                typeof(BaseballLineupsFilterProperties), typeof(MlbLineupsFilterState),
                typeof(BaseballViews.BaseballLineupsFilterControl), typeof(BaseballViews.BaseballLineupsFilterEditorControl),
                typeof(LineupsFilterTokenizer));

            #endregion
        }

        #endregion
        #region Properties

        /// <summary>
        /// Returns a constant identifier string on every access; it is not derived from the name or
        /// any other data.
        /// </summary>
        public override string Id
        {
            get { return "fdc0733b-9468-4414-a3bc-fc6effd68378"; }
        }

        public override string Name
        {
            get { return "Renlavan MLB"; }
        }

        #endregion
    }
}
