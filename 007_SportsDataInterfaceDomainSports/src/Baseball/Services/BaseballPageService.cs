using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Projects;
using SportsDataInterface.Domain.Sports.Common.Utilities;
using SportsDataInterface.Domain.Sports.Common.Projects;
using System;
using System.Collections.Generic;
using System.Linq;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    /// <summary>
    /// provides access to the baseball extensible data methods from the current
    /// data service
    /// </summary>
    public abstract class BaseballPageService : PageService
    {
        /// <summary>
        /// initializes a new instance of the page sevice class using
        /// the specified data service
        /// </summary>
        /// <param name="dataService"></param>
        public BaseballPageService(BaseballDataService dataService)
        {
            // The concrete service is kept so the contexts and variables below can use baseball
            // members. DataService exposes it only as IDataService.
            _dataService = dataService;
        }

        /// <summary>
        /// gets the data service instance associated with the page service
        /// </summary>
        public override IDataService DataService => _dataService;

        /// <summary>
        /// gets the game context
        /// </summary>
        /// <param name="page"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        protected virtual PageContextData GetGameContext(Page page, PageNumberMatch match)
        {
            // A new context is built on every call, so each one captures the game that is current
            // at that moment.
            return new GameContext(this, _dataService);
        }

        /// <summary>
        /// gets the game team context
        /// </summary>
        /// <param name="page"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        protected virtual PageContextData GetGameTeamContext(Page page, PageNumberMatch match)
        {
            // validate the page
            var teamPageProperties = page.Properties as ITeamPageProperties;
            // Pages whose properties do not implement ITeamPageProperties get no context (null).
            if (teamPageProperties == null) return null;

            return new GameTeamContext(this, _dataService, match.Index, teamPageProperties.UsePreferredTeam);
        }

        /// <summary>
        /// gets the game player context
        /// </summary>
        /// <param name="page"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        protected virtual PageContextData GetGamePlayerContext(Page page, PageNumberMatch match)
        {
            // validate the page
            var teamPageProperties = page.Properties as ITeamPageProperties;
            if (teamPageProperties == null) return null;

            // match.Block is passed through to the player context as text.
            return new GamePlayerContext(this, _dataService, match.Index, teamPageProperties.UsePreferredTeam, match.Block);
        }

        /// <summary>
        /// gets the game current batter context
        /// </summary>
        /// <param name="page"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        protected virtual PageContextData GetGameCurrentBatterContext(Page page, PageNumberMatch match)
        {
            return new GameCurrentBatterContext(this, _dataService);
        }

        /// <summary>
        /// gets the game current pitcher context
        /// </summary>
        /// <param name="page"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        protected virtual PageContextData GetGameCurrentPitcherContext(Page page, PageNumberMatch match)
        {
            return new GameCurrentPitcherContext(this, _dataService);
        }

        /// <summary>
        /// gets the game current dueup context
        /// </summary>
        /// <param name="page"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        protected virtual PageContextData GetGameCurrentDueupContext(Page page, PageNumberMatch match)
        {
            return new GameCurrentDueupContext(this, _dataService);
        }

        /// <summary>
        /// gets the game lineups context
        /// </summary>
        /// <param name="page"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        protected virtual PageContextData GetGameLineupsContext(Page page, PageNumberMatch match)
        {
            // validate the page
            var lineupPageProperties = page.Properties as LineupsPageProperties;
            if (lineupPageProperties == null) return null;

            // An empty, missing or non-numeric block gives version 0.
            if (!int.TryParse(match.Block, out int version)) version = 0;

            return new GameLineupsContext(this, _dataService, match.Index,
                lineupPageProperties.UsePreferredTeam, version, lineupPageProperties.IncludeLineupChanges,
                lineupPageProperties.StartingLineupOnly);
        }

        /// <summary>
        /// gets the game dueups context
        /// </summary>
        /// <param name="page"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        protected virtual PageContextData GetGameDueupsContext(Page page, PageNumberMatch match)
        {
            // validate the page
            var lineupPageProperties = page.Properties as DueupsPageProperties;
            if (lineupPageProperties == null) return null;

            // An empty or non-numeric block gives slot 0, which the dueups context treats as "all
            // dueups".
            if (!int.TryParse(match.Block, out int slot)) slot = 0;

            return new GameDueupsContext(this, _dataService, match.Index,
                lineupPageProperties.UsePreferredTeam, slot);
        }

        /// <summary>
        /// gets the game pitchers context
        /// </summary>
        /// <param name="page"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        protected virtual PageContextData GetGamePitchersContext(Page page, PageNumberMatch match)
        {
            // validate the page
            var pitcherPageProperties = page.Properties as PitchersPageProperties;
            if (pitcherPageProperties == null) return null;

            // An empty, missing or non-numeric block gives version 0.
            if (!int.TryParse(match.Block, out int version)) version = 0;

            return new GamePitchersContext(this, _dataService, match.Index, pitcherPageProperties.UsePreferredTeam, 
                version, pitcherPageProperties.AssignOneEntryPerPage);
        }

        /// <summary>
        /// gets the game batter vs pitcher context
        /// </summary>
        /// <param name="page"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        protected virtual PageContextData GetGameBatterVsPitcherContext(Page page, PageNumberMatch match)
        {
            return new GameBatterVsPitcherContext(this, _dataService);
        }

        /// <summary>
        /// gets the game player comparison context
        /// </summary>
        /// <param name="page"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        protected virtual PageContextData GetGamePlayerComparisonContext(Page page, PageNumberMatch match)
        {
            // validate the page
            var playerComparisonPageProperties = page.Properties as PlayerComparisonPageProperties;
            if (playerComparisonPageProperties == null) return null;

            switch (playerComparisonPageProperties.ComparisonType)
            {
                // for player vs player, parse two digit team-batter combinations
                case PlayerComparisonType.PlayerVsPlayer:
                    // The block must be exactly four characters, two for each player's jersey number,
                    // both kept as text. For example, "0112" gives "01" and "12". Any other length
                    // falls through to null.
                    if (match.Block.Length == 4)
                    {
                        var jerseyNumber1 = match.Block.Substring(0, 2);
                        var jerseyNumber2 = match.Block.Substring(2, 2);

                        return new GamePlayerComparisonContext(this, _dataService, match.Index,
                            playerComparisonPageProperties.UsePreferredTeam, jerseyNumber1, jerseyNumber2);
                    }
                    break;

                // for lineup vs player, parse a single digit lineup slot and two digit batter combination
                case PlayerComparisonType.LineupSlotVsPlayer:
                    if (match.Block.Length == 3)
                    {
                        // For example, block "312" gives lineup slot 3 and batter "12".
                        // Convert.ToInt32 throws a FormatException if the first character is not a
                        // digit.
                        var lineupSlot = Convert.ToInt32(match.Block.Substring(0, 1));
                        var jerseyNumber = match.Block.Substring(1, 2);

                        return new GamePlayerComparisonContext(this, _dataService, match.Index,
                            playerComparisonPageProperties.UsePreferredTeam, lineupSlot, jerseyNumber);

                    }

                    break;
            }

            // Comparison types not handled above, and blocks of the wrong length, give no context.
            return null;
        }

        /// <summary>
        /// gets the standings conference context
        /// </summary>
        /// <param name="page"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        protected virtual PageContextData GetStandingsConferenceContext(Page page, PageNumberMatch match)
        {
            // verify the page is correct type
            var conferencePageProperties = page.Properties as ConferenceStandingsPageProperties;
            if (conferencePageProperties == null) return null;

            return new StandingsConferenceContext(this, _dataService, match.Index, conferencePageProperties.UsePostseasonSorting);
        }

        /// <summary>
        /// gets the standings division context
        /// </summary>
        /// <param name="page"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        protected virtual PageContextData GetStandingsDivisionContext(Page page, PageNumberMatch match)
        {
            return new StandingsDivisionContext(this, _dataService, match.Index, match.Block);
        }

        /// <summary>
        /// gets the scoreboard league context
        /// </summary>
        /// <param name="page"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        protected virtual PageContextData GetScoreboardLeagueContext(Page page, PageNumberMatch match)
        {
            return new ScoreboardLeagueContext(this, _dataService, match.Block);
        }

        /// <summary>
        /// gets the scoreboard conference context
        /// </summary>
        /// <param name="page"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        protected virtual PageContextData GetScoreboardConferenceContext(Page page, PageNumberMatch match)
        {
            return new ScoreboardConferenceContext(this, _dataService, match.Index, match.Block);
        }

        /// <summary>
        /// evaluates the variable using the current league selection
        /// season
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override IEnumerable<object> EvaluateVariable(string name)
        {
            // Names not handled here fall back to the base page service.
            switch (name)
            {
                // return the current year
                case "Season.Current":
                    return CreateEntityList(GetSeasonYear(0));

                // return the previous year
                case "Season.Previous":
                    return CreateEntityList(GetSeasonYear(-1));

                // return the game date
                case "SelectedGame.Date":
                    // The time of day is dropped. With no service or no selected game, today's
                    // local date is used.
                    var date = _dataService?.SelectedGame?.ScheduledDateTime.Date;
                    if (date == null) date = DateTime.Today;
                    return CreateEntityList(date.Value);

                case "SelectedGame.Batter":
                    // These pass on whatever the current game holds. With no game loaded, the
                    // value passed is null.
                    return CreateEntityList(_dataService?.CurrentGameData?.CurrentHitter);

                case "SelectedGame.Pitcher":
                    return CreateEntityList(_dataService?.CurrentGameData?.CurrentPitcher);

                case "SelectedGame.AwayTeam":
                    return CreateEntityList(_dataService?.CurrentGameData?.AwayTeam);

                case "SelectedGame.HomeTeam":
                    return CreateEntityList(_dataService?.CurrentGameData?.HomeTeam);

                case "SelectedGame.WinningTeam":
                    return CreateEntityList(GetGameTeam(true));

                case "SelectedGame.LosingTeam":
                    return CreateEntityList(GetGameTeam(false));

                case "SelectedGame.BattingTeam":
                    return CreateEntityList(GetBattingOrPitchingTeam(true));

                case "SelectedGame.PitchingTeam":
                    return CreateEntityList(GetBattingOrPitchingTeam(false));

                case "SelectedGame.PreferredTeam":
                    return CreateEntityList(GetPreferredTeam(true));

                case "SelectedGame.PreferredOpponent":
                    return CreateEntityList(GetPreferredTeam(false));
            }

            return base.EvaluateVariable(name);
        }

        /// <summary>
        /// gets the winning or losing team
        /// </summary>
        /// <param name="winner"></param>
        /// <returns></returns>
        private Team GetGameTeam(bool winner)
        {
            // Missing scores count as 0. Home wins only when its score is strictly higher. So on a
            // tie, or with no game, away is taken as the winner and home as the loser.
            if ((_dataService?.CurrentGameData?.AwayScore ?? 0) < (_dataService?.CurrentGameData?.HomeScore ?? 0))
            { 
                return winner ? _dataService?.CurrentGameData?.HomeTeam : _dataService?.CurrentGameData?.AwayTeam;
            }

            return winner ? _dataService?.CurrentGameData?.AwayTeam : _dataService?.CurrentGameData?.HomeTeam;
        }

        /// <summary>
        /// gets the batting or pitching team
        /// </summary>
        /// <param name="batting"></param>
        /// <returns></returns>
        private Team GetBattingOrPitchingTeam(bool batting)
        {
            var game = _dataService?.CurrentGameData;
            var battingTeam = game?.AwayTeam;
            var pitchingTeam = game?.HomeTeam;


            // Only "B" (bottom half) makes home the batting team. Any other value, including null,
            // keeps away batting and home pitching.
            if (game?.CurrentInningHalf == "B")
            {
                battingTeam = game?.HomeTeam;
                pitchingTeam = game?.AwayTeam;
            }

            return batting ? battingTeam : pitchingTeam;
        }

        /// <summary>
        /// gets the preferred team or its opponent
        /// </summary>
        /// <param name="isPreferred"></param>
        /// <returns></returns>
        private Team GetPreferredTeam(bool isPreferred)
        {
            var game = _dataService?.CurrentGameData;
            var opponent = game?.AwayTeam;
            var preferredTeam = game?.HomeTeam;

            // Home is the preferred team unless the away team is the preferred one. The pair is
            // swapped so that preferredTeam always holds the preferred side and opponent the other.
            if (SportUtils.IsPreferredTeam(opponent))
            {
                opponent = game?.HomeTeam;
                preferredTeam = game?.AwayTeam;
            }

            return isPreferred ? preferredTeam : opponent;
        }

        /// <summary>
        /// gets the season year from the current date and applies
        /// the specified offset
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        private string GetSeasonYear(int offset)
        {
            // The year comes from the selected game's scheduled date, or from the local clock when
            // no game is selected. An offset of -1 gives the year before. The result is returned
            // as text.
            var gameData = _dataService?.SelectedGame;
            if (gameData == null)
            {
                return (DateTime.Now.Year + offset).ToString();
            }

            return (gameData.ScheduledDateTime.Year + offset).ToString();
        }

        private BaseballDataService _dataService;
    }
}
