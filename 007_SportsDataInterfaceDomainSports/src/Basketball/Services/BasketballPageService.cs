/*
 * Turns a page definition and a page-number match into a basketball context object, and resolves a
 * fixed set of named variables about the selected game and season. Each Get...Context method casts
 * page.Properties to the properties type that context needs and returns null when the cast fails.
 * Otherwise it builds the context with this service and the shared data service, passing on
 * match.Index and match.Block where used. EvaluateVariable reads _dataService.SelectedGame and
 * CurrentGameData through null-conditional access, so a missing data service or game yields null
 * teams or fallback values rather than an exception.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Projects;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Projects;
using SportsDataInterface.Domain.Sports.Common.Services;
using SportsDataInterface.Domain.Sports.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    /// <summary>
    /// Every context it creates shares the one data service given to the constructor; the factory
    /// methods are virtual so a subclass can replace how any single context is built.
    /// </summary>
    public abstract class BasketballPageService : PageService
    {
        /// <summary>
        /// The instance handed to every context and returned by DataService, so contexts and
        /// variables all read the same game state.
        /// </summary>
        private BasketballDataService _dataService;

        public BasketballPageService(BasketballDataService dataService)
        {
            _dataService = dataService;
        }

        protected virtual PageContextData GetGameContext(Page page, PageNumberMatch match)
        {
            return new GameContext(this, _dataService);
        }
        protected virtual PageContextData GetGameTeamContext(Page page, PageNumberMatch match)
        {
            // The as-cast gives null for any properties object that does not implement
            // ITeamPageProperties, and the method then returns null instead of a context.
            ITeamPageProperties properties = page.Properties as ITeamPageProperties;
            if (properties == null)
                return null;
            else
                return new GameTeamContext(this, _dataService, match.Index, properties.UsePreferredTeam);
        }
        protected virtual PageContextData GetGamePlayerContext(Page page, PageNumberMatch match)
        {
            ITeamPageProperties properties = page.Properties as ITeamPageProperties;
            if (properties == null)
                return null;
            else
                return new GamePlayerContext(this, _dataService, match.Index, properties.UsePreferredTeam, match.Block);
        }
        protected virtual PageContextData GetGameStartersContext(Page page, PageNumberMatch match)
        {
            ITeamByPositionPageProperties properties = page.Properties as ITeamByPositionPageProperties;
            if (properties == null)
                return null;
            else
                return new GameStartersContext(this, _dataService, match.Index, properties.UsePreferredTeam, properties.SortByPosition);
        }
        protected virtual PageContextData GetGameOnCourtContext(Page page, PageNumberMatch match)
        {
            ITeamByPositionPageProperties properties = page.Properties as ITeamByPositionPageProperties;
            if (properties == null)
                return null;
            else
                return new GameOnCourtContext(this, _dataService, match.Index, properties.UsePreferredTeam, properties.SortByPosition);
        }
        protected virtual PageContextData GetGameScoringRunsContext(Page page, PageNumberMatch match)
        {
            ScoringRunsPageProperties properties = page.Properties as ScoringRunsPageProperties;
            if (properties == null)
                return null;
            // The literal "lastXX" is filled in from the match block, so block "5" gives "last5"
            // and the prefix "currentgame.scoringruns.last5"; any other run type is used as it
            // stands.
            string runType = properties.RunType;
            if (runType == "lastXX")
                runType = "last" + match.Block;
            return new GameScoringRunsContext(this, _dataService, runType);
        }

        protected virtual PageContextData GetStandingsLeagueContext(Page page, PageNumberMatch match)
        {
            return new StandingsLeagueContext(this, _dataService);
        }
        protected virtual PageContextData GetStandingsConferenceContext(Page page, PageNumberMatch match)
        {
            // match.Index is the zero-based conference index; the token adds one, so index 0
            // becomes "conference1".
            return new StandingsConferenceContext(this, _dataService, match.Index);
        }
        protected virtual PageContextData GetStandingsDivisionContext(Page page, PageNumberMatch match)
        {
            return new StandingsDivisionContext(this, _dataService, match.Index, match.Block);
        }
        protected virtual PageContextData GetScoreboardLeagueContext(Page page, PageNumberMatch match)
        {
            // match.Block is the game number as text; the context parses it and falls back to the
            // field index when it is not an integer.
            return new ScoreboardLeagueContext(this, _dataService, match.Block);
        }
        protected virtual PageContextData GetScoreboardConferenceContext(Page page, PageNumberMatch match)
        {
            return new ScoreboardConferenceContext(this, _dataService, match.Index, match.Block);
        }
        protected virtual PageContextData GetGamePlayerShotsContext(Page page, PageNumberMatch match)
        {
            ShotChartPageProperties shotChartProperties = page.Properties as ShotChartPageProperties;
            if (shotChartProperties == null)
                return null;

            // Both casts must succeed, so the properties object has to be a
            // ShotChartPageProperties that also implements ITeamPageProperties, or no context is
            // built.
            ITeamPageProperties teamProperties = page.Properties as ITeamPageProperties;
            if (teamProperties == null)
                return null;

            return new GamePlayerShotsContext(this, _dataService, match.Index, teamProperties.UsePreferredTeam, match.Block, 
                shotChartProperties.ShotType, shotChartProperties.ShotSplit);
        }
        protected virtual PageContextData GetGameTeamShotsContext(Page page, PageNumberMatch match)
        {
            ShotChartPageProperties shotChartProperties = page.Properties as ShotChartPageProperties;
            if (shotChartProperties == null)
                return null;

            ITeamPageProperties teamProperties = page.Properties as ITeamPageProperties;
            if (teamProperties == null)
                return null;
            
            return new GameTeamShotsContext(this, _dataService, match.Index, teamProperties.UsePreferredTeam, 
                shotChartProperties.ShotType, shotChartProperties.ShotSplit);
        }

        protected virtual PageContextData GetGameLeadersContext(Page page, PageNumberMatch match)
        {
            // Overall leaders need only the stat category; match.Index is passed but the context
            // does not use it in its token.
            LeadersPageProperties leaderProperties = page.Properties as LeadersPageProperties;
            if (leaderProperties == null)
                return null;

            return new GameLeadersContext(this, _dataService, match.Index, leaderProperties.StatCategory);
        }
        protected virtual PageContextData GetGameTeamLeadersContext(Page page, PageNumberMatch match)
        {
            LeadersPageProperties leaderProperties = page.Properties as LeadersPageProperties;
            if (leaderProperties == null)
                return null;

            // As with the shot charts, the properties object must be both a LeadersPageProperties
            // and an ITeamPageProperties.
            ITeamPageProperties teamProperties = page.Properties as ITeamPageProperties;
            if (teamProperties == null)
                return null;

            return new GameTeamLeadersContext(this, _dataService, match.Index, teamProperties.UsePreferredTeam, leaderProperties.StatCategory);
        }

        public override IDataService DataService
        {
            get { return _dataService; }
        }

        /*====================================================
         Variable Overrides
        ====================================================*/
        public override IEnumerable<object> EvaluateVariable(string name)
        {
            // Each handled name yields a one-item entity list from CreateEntityList; any other
            // name goes to the base service.
            switch (name)
            {
                // Season years come back as strings from GetSeasonYear, with offset 0 for the
                // current season and -1 for the previous one.
                case "Season.Current":
                    return CreateEntityList(GetSeasonYear(0));

                case "Season.Previous":
                    return CreateEntityList(GetSeasonYear(-1));

                case "SelectedGame.Date":
                    // Null when the data service or selected game is missing, in which case
                    // today's date is used.
                    DateTime? gameDate = _dataService?.SelectedGame?.ScheduledDateTime.Date;
                    if (!gameDate.HasValue)
                        gameDate = DateTime.Today;
                    return CreateEntityList(gameDate.Value);

                case "SelectedGame.AwayTeam":
                    // Either team may be null when no game data is loaded, since the chain stops
                    // at the first null.
                    return CreateEntityList(_dataService?.CurrentGameData?.AwayTeam);

                case "SelectedGame.HomeTeam":
                    return CreateEntityList(_dataService?.CurrentGameData?.HomeTeam);

                case "SelectedGame.WinningTeam":
                    return CreateEntityList(GetGameTeam(true));

                case "SelectedGame.LosingTeam":
                    return CreateEntityList(GetGameTeam(false));

                case "SelectedGame.PreferredTeam":
                    return CreateEntityList(GetPreferredTeam(true));

                case "SelectedGame.PreferredOpponent":
                    return CreateEntityList(GetPreferredTeam(false));

                default:
                    return base.EvaluateVariable(name);
            }
        }

        /// <summary>
        /// Home wins only when the away score is strictly lower; a tie, or no game data where both
        /// scores count as 0, makes away the winner and home the loser. For away 98 and home 102,
        /// winner true returns home.
        /// </summary>
        private Team GetGameTeam(bool winner)
        {
            return ((_dataService?.CurrentGameData?.AwayScore ?? 0) < (_dataService?.CurrentGameData?.HomeScore ?? 0))
                        ? (winner ? _dataService?.CurrentGameData?.HomeTeam : _dataService?.CurrentGameData?.AwayTeam)
                        : (winner ? _dataService?.CurrentGameData?.AwayTeam : _dataService?.CurrentGameData?.HomeTeam);
        }

        /// <summary>
        /// Without a selected game, returns the current calendar year plus offset with no month
        /// adjustment. A game in a month before September counts toward the season that began the
        /// previous year, so a March game gives its year minus one for Season.Current and minus two
        /// for Season.Previous, while an October game gives its own year.
        /// </summary>
        private string GetSeasonYear(int offset)
        {
            ScheduledGame scheduledGame = _dataService?.SelectedGame;
            if (scheduledGame == null)
                return (DateTime.Now.Year + offset).ToString();

            int year = scheduledGame.ScheduledDateTime.Year;
            if (scheduledGame.ScheduledDateTime.Month < 9)
                year--;
            return (year + offset).ToString();
        }

        /// <summary>
        /// Home is preferred and away is the opponent unless the away team passes
        /// SportUtils.IsPreferredTeam, in which case they swap; so if both or neither pass, home
        /// counts as preferred.
        /// </summary>
        private Team GetPreferredTeam(bool isPreferred)
        {
            GameData gameData = _dataService?.CurrentGameData;

            Team opponent = gameData?.AwayTeam;
            Team preferredTeam = gameData?.HomeTeam;

            if (SportUtils.IsPreferredTeam(opponent))
            {
                opponent = gameData?.HomeTeam;
                preferredTeam = gameData?.AwayTeam;
            }

            return isPreferred ? preferredTeam : opponent;
        }
    }
}
