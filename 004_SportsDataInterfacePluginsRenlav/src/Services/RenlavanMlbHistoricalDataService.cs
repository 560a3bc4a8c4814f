/*
 * Fills the base class's split performance cache with hitting and pitching totals for the players
 * and teams in one scheduled game. Refresh clears the per-game state, then builds a map from
 * schedule game ids to report game ids, classifies the game, and collects the other games of its
 * series. It then runs a fixed list of reports through the shared report runner, one per split.
 * Report rows are resolved to roster players or teams, filtered to the two clubs in the game, and
 * handed to a row delegate that copies the columns into a SplitPerformance. The map, the series
 * list and the two team ids are instance state, so Refresh must finish these steps in order before
 * the report calls read them.
 */
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Services;
using SportsDataInterface.Plugins.RenlavanReports.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services
{
    internal class RenlavanMlbHistoricalDataService : HistoricalDataService
    {
        #region - Private Classes -----------------------------------------------------------------------  
        /// <summary>
        /// Holds the ids of one run of games between the same two teams, in scheduled order, as
        /// grouped by CreateSeriesGameIdList.
        /// </summary>
        private class GameSeries
        {
            public List<string> GameIds { get; } = new List<string>();
        }
        #endregion

        #region - Private Properties ---------------------------------------------------------------------  
        /// <summary>
        /// May be null; the game then stays RegularSeason and no series ids are collected.
        /// </summary>
        private RenlavanMlbCacheService _cacheService;
        /// <summary>
        /// Keys are schedule game ids and values are report game ids, as filled by UpdateGameIdMap.
        /// </summary>
        private Dictionary<string, string> _gameIdMap = new Dictionary<string, string>();   // Note that in 2024, the ids between report and schedule are different, so we generate a map
        /// <summary>
        /// Report game ids of the other games in the current series, excluding the scheduled game
        /// itself; empty when no series was found.
        /// </summary>
        private List<string> _seriesGameIds = new List<string>();
        /// <summary>
        /// Provider ids of the two teams, used only for the VersusOpponent split; empty when a team
        /// or its provider entry is missing, which makes that split skip every row.
        /// </summary>
        private string _awayTeamSrId = string.Empty;
        private string _homeTeamSrId = string.Empty;
        #endregion

        #region - Constructor ---------------------------------------------------------------------  
        public RenlavanMlbHistoricalDataService(RenlavanMlbCacheService cacheService)
        {
            _cacheService = cacheService;
        }
        #endregion

        #region - Public Methods ----------------------------------------------------------------------
        /// <summary>
        /// Rebuilds all split data for one game; state from a previous call is cleared first so
        /// nothing leaks between games.
        /// </summary>
        public override void Refresh(ScheduledGame scheduledGame)
        {
            SplitPerformanceCache.Clear();
            _gameIdMap.Clear();
            _seriesGameIds.Clear();

            // Generate a map of gameids between the schedule and results as they are different in 2024
            int season = scheduledGame.ScheduledDateTime.Year;
            string gameId = scheduledGame.Id;
            // Must run before any report call, because each exclusion and series id is translated
            // through this map.
            UpdateGameIdMap(season);

            // Pre, Regular, and Post season games have exact same data (pitchingOverall vs pitchingPregame), but include a special handling for Series
            UpdateGameType(scheduledGame);

            // Get the renlavan team ids
            IRosterTeam awayTeam = GetRosterTeam(scheduledGame.AwayTeamId);
            IRosterTeam homeTeam = GetRosterTeam(scheduledGame.HomeTeamId);
            // Takes the first provider entry with this name; a null team, null provider list or
            // missing entry all give an empty string.
            _awayTeamSrId = awayTeam?.Providers?.FirstOrDefault(x => x.ProviderName == "Radar360")?.Id ?? string.Empty;
            _homeTeamSrId = homeTeam?.Providers?.FirstOrDefault(x => x.ProviderName == "Radar360")?.Id ?? string.Empty;

            // Create the series list if necessary
            CreateSeriesGameIdList(scheduledGame);

            // Refresh teams
            ProcessReportRow processReportRowAddHittingPerf = AddHittingPerformanceFromRow;
            ProcessReportRow processReportRowAddPitchingPerf = AddPitchingPerformanceFromRow;
            // Current-season splits pass the scheduled game id so that the runner can leave that
            // game out.
            RefreshPlayerSeasonData(processReportRowAddHittingPerf, "cd686a80-d5a0-11ee-b2e2-1f7f2cb8c72c", awayTeam, homeTeam, season, gameId, SplitType.ThisSeason);
            RefreshPlayerSeasonData(processReportRowAddHittingPerf, "fc33eb50-59ad-11ef-98bb-7d4fbb53f42f", awayTeam, homeTeam, season, gameId, SplitType.Postseason);
            // Last season passes an empty exclusion, which the refresh method leaves as is, and
            // uses season - 1.
            RefreshPlayerSeasonData(processReportRowAddHittingPerf, "cd686a80-d5a0-11ee-b2e2-1f7f2cb8c72c", awayTeam, homeTeam, season - 1, string.Empty, SplitType.LastSeason);
            // Passing an array selects the overload that includes only these games; it returns
            // without a report call when the array is empty.
            RefreshPlayerSeasonData(processReportRowAddHittingPerf, "2115f9f0-84ff-11ef-9886-25712087be58", awayTeam, homeTeam, season, _seriesGameIds.ToArray(), SplitType.Series);
            RefreshPlayerSeasonData(processReportRowAddHittingPerf, "c2a63ad0-e86c-11ee-9382-fd7900744abd", awayTeam, homeTeam, season, gameId, SplitType.VersusOpponent);
            RefreshPlayerSeasonData(processReportRowAddHittingPerf, "a0f478b0-f6af-11ee-9f00-758b3fa015dc", awayTeam, homeTeam, season, gameId, SplitType.VersusLeftHandPitchers);
            RefreshPlayerSeasonData(processReportRowAddHittingPerf, "0ab19130-f6a5-11ee-9536-056439b15016", awayTeam, homeTeam, season, gameId, SplitType.WithRisp);
            RefreshPlayerSeasonData(processReportRowAddHittingPerf, "578d7870-f6a5-11ee-9536-056439b15016", awayTeam, homeTeam, season, gameId, SplitType.WithRispTwoOuts);

            RefreshTeamSeasonData(processReportRowAddHittingPerf, "56dde210-f6a6-11ee-87e2-77280efcb2d3", awayTeam, homeTeam, season, gameId, SplitType.ThisSeason);
            RefreshTeamSeasonData(processReportRowAddHittingPerf, "2c209180-f6a6-11ee-a958-751e76c84427", awayTeam, homeTeam, season, gameId, SplitType.WithRisp);
            RefreshTeamSeasonData(processReportRowAddHittingPerf, "b63b07b0-f6a6-11ee-9536-056439b15016", awayTeam, homeTeam, season, gameId, SplitType.WithRispTwoOuts);

            RefreshPlayerSeasonData(processReportRowAddPitchingPerf, "f58a9470-d5b9-11ee-9898-bb64d72ba9c3", awayTeam, homeTeam, season, gameId, SplitType.ThisSeason);
            RefreshPlayerSeasonData(processReportRowAddPitchingPerf, "d9f41b90-59ae-11ef-9157-2b3d94680bbe", awayTeam, homeTeam, season, gameId, SplitType.Postseason);
            RefreshPlayerSeasonData(processReportRowAddPitchingPerf, "f58a9470-d5b9-11ee-9898-bb64d72ba9c3", awayTeam, homeTeam, season - 1, string.Empty, SplitType.LastSeason);
            RefreshPlayerSeasonData(processReportRowAddPitchingPerf, "7eee0630-84ff-11ef-b8d5-6d220c29e571", awayTeam, homeTeam, season, _seriesGameIds.ToArray(), SplitType.Series);
            RefreshPlayerSeasonData(processReportRowAddPitchingPerf, "be4e5e70-1fa4-11f0-93fc-a727bf17ae82", awayTeam, homeTeam, season, gameId, SplitType.VersusOpponent);
        }
        #endregion
        #region - Private Methods -----------------------------------------------------------------------  
        private void UpdateGameType(ScheduledGame scheduledGame)
        {
            string gameId = scheduledGame.Id;

            // Default when no schedule in the cache contains the game, or when the cache service
            // is null.
            GameType = GameType.RegularSeason;
            List<string> ids = new List<string> { scheduledGame.AwayTeamId, scheduledGame.HomeTeamId };

            // Both team ids must be present, in either home or away order.
            if (ids.Contains("3bbb3b39-b5cb-4fc9-bd22-522521f0f329") && ids.Contains("dd59d49e-caee-4443-9220-f05d0d9bd1e1"))
            {
                // We use the ids for the Padres and Dodgers, in Seoul 2024
                GameType = GameType.ExhibitionNonMlb;
            }
            else if (_cacheService != null)
            {
                // Schedules are checked in this order and the first match wins, so a game listed
                // in both the preseason and season schedules counts as SpringTraining.
                if (_cacheService.PreseasonSchedule?.Games != null)
                {
                    if (_cacheService.PreseasonSchedule.Games.Any(x => x.Id == gameId))
                    {
                        GameType = GameType.SpringTraining;
                        return;
                    }
                }

                if (_cacheService.SeasonSchedule?.Games != null)
                {
                    if (_cacheService.SeasonSchedule.Games.Any(x => x.Id == gameId))
                    {
                        GameType = GameType.RegularSeason;
                        return;
                    }

                }

                if (_cacheService.SeriesSchedule?.Series != null)
                {
                    if (_cacheService.SeriesSchedule.Series.Any(series => series.Games.Any(game => game.Id == gameId)))
                    {
                        GameType = GameType.Postseason;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Runs a single report for the season and reads one row per game; a null result leaves the
        /// map empty.
        /// </summary>
        private void UpdateGameIdMap(int season)
        {
            RenlavanReportRunnerResult result = RenlavanMlbReportRunner.Instance.RunAsync("c0577aa0-f7e6-11ec-beb9-ad3e5b915101", season).GetAwaiter().GetResult();
            if (result == null)
            {
                return;
            }

            for (int i = 0; i < result.RowCount; i++)
            {
                string id= result.GetValue(i, "gameid");
                string srId = result.GetValue(i, "gameidsrus");
                // A repeated schedule id keeps the report id from its last row.
                _gameIdMap[srId] = id;
            }
        }

        /// <summary>
        /// Refresh the season data for players
        /// </summary>
        private void RefreshPlayerSeasonData(ProcessReportRow method, string reportId, IRosterTeam awayTeam, IRosterTeam homeTeam, int season, string excludedGameId, SplitType splitType)
        {
            // Translates the schedule id into the report id; an id with no map entry becomes null
            // and is passed to the runner that way.
            if (!string.IsNullOrEmpty(excludedGameId))
            {
                if (_gameIdMap.TryGetValue(excludedGameId, out string ridExcludedGame))
                {
                    excludedGameId = ridExcludedGame;
                }
                else
                {
                    excludedGameId = null;
                }
            }


            string teams = string.Empty;
            if (splitType == SplitType.VersusOpponent)
            {
                // Passes both teams as a comma-joined pair, for example "A,B" for away A and home
                // B.
                teams = $"{_awayTeamSrId},{_homeTeamSrId}";
            }

            RenlavanReportRunnerResult result = RenlavanMlbReportRunner.Instance.RunAsync(reportId, season, excludedGameId, teams).GetAwaiter().GetResult();
            if (result == null)
                return;

            for (int i = 0; i < result.RowCount; i++)
            {
                string[] ids = result.GetPlayerIds(i).ToArray();
                IRosterPlayer player = RosterManager.Instance.FindPlayerInProviders<IRosterPlayer>("mlb", ids);
                // Exhibition games skip the team check, so players from any team are kept;
                // otherwise a player must be on one of the two clubs.
                if (player == null || (GameType != GameType.ExhibitionNonMlb && player.Team != awayTeam && player.Team != homeTeam))
                {
                    continue;
                }

                if (splitType == SplitType.VersusOpponent)
                {
                    // Keeps only rows against the player's own opponent: an away player needs the
                    // home team's id here, and a home player needs the away team's id.
                    string rowOpponentId = result.GetValue(i, "opponentteamid");
                    string validOpponentId = string.Empty;
                    if (player.Team == awayTeam)
                    {
                        validOpponentId = _homeTeamSrId;
                    }
                    else if (player.Team == homeTeam)
                    {
                        validOpponentId = _awayTeamSrId;
                    }

                    if (string.IsNullOrEmpty(validOpponentId) || rowOpponentId != validOpponentId)
                    {
                        continue;
                    }
                }

                if (splitType == SplitType.VersusLeftHandPitchers)
                {
                    string pitcherSide = result.GetValue(i, "pitcherthrowinghandattimeofpa");
                    // Rows against right-handed pitchers are stored under VersusRightHandPitchers
                    // instead; every other row of this report keeps the VersusLeftHandPitchers split.
                    if (pitcherSide == "RIGHT")
                    {
                        method.Invoke(result, i, player.Id, SplitType.VersusRightHandPitchers);
                        continue;
                    }
                }

                // Any row not redirected above is stored under the split this call was given.
                method.Invoke(result, i, player.Id, splitType);
            }
        }

        /// <summary>
        /// Same exclusion translation as the player version, but no team filter is sent to the
        /// runner and the row is resolved to a team.
        /// </summary>
        private void RefreshTeamSeasonData(ProcessReportRow method, string reportId, IRosterTeam awayTeam, IRosterTeam homeTeam, int season, string excludedGameId, SplitType splitType)
        {
            if (!string.IsNullOrEmpty(excludedGameId))
            {
                if (_gameIdMap.TryGetValue(excludedGameId, out string ridExcludedGame))
                {
                    excludedGameId = ridExcludedGame;
                }
                else
                {
                    excludedGameId = null;
                }
            }

            RenlavanReportRunnerResult result = RenlavanMlbReportRunner.Instance.RunAsync(reportId, season, excludedGameId, string.Empty).GetAwaiter().GetResult();
            if (result == null)
                return;

            for (int i = 0; i < result.RowCount; i++)
            {
                string[] ids = result.GetTeamIds(i).ToArray();
                IRosterTeam team = RosterManager.Instance.FindTeamInProviders<IRosterTeam>("mlb", ids);
                // There is no exhibition exception here; only the two clubs in the game are kept.
                if (team == null || (team != awayTeam && team != homeTeam))
                {
                    continue;
                }

                method.Invoke(result, i, team.Id, splitType);
            }
        }
        /// <summary>
        /// Chosen over the string overload when given an array of report game ids; the report is
        /// limited to those games, with no exclusion step.
        /// </summary>
        private void RefreshPlayerSeasonData(ProcessReportRow method, string reportId, IRosterTeam awayTeam, IRosterTeam homeTeam, int season, string[] includedGameIds, SplitType splitType)
        {
            // An empty list, such as the first game of a series or a game that is not regular
            // season or postseason, makes no report call.
            if (includedGameIds.Length == 0)
            {
                return;
            }

            RenlavanReportRunnerResult result = RenlavanMlbReportRunner.Instance.RunAsync(reportId, season, includedGameIds).GetAwaiter().GetResult();
            if (result == null)
            {
                return;
            }

            for (int i = 0; i < result.RowCount; i++)
            {
                string[] ids = result.GetPlayerIds(i).ToArray();
                IRosterPlayer player = RosterManager.Instance.FindPlayerInProviders<IRosterPlayer>("mlb", ids);
                // Unlike the string overload, exhibition games get no exception to the team
                // filter.
                if (player == null || (player.Team != awayTeam && player.Team != homeTeam))
                {
                    continue;
                }

                method.Invoke(result, i, player.Id, splitType);
            }
        }

        /// <summary>
        /// Common signature for the two row copiers, so the refresh methods can be shared by
        /// hitting and pitching reports.
        /// </summary>
        private delegate void ProcessReportRow(RenlavanReportRunnerResult result, int i, string entityId, SplitType splitType);
        /// <summary>
        /// Copies one row's hitting columns into the split entry that CreateSplitPerformance
        /// returns for this entity and split.
        /// </summary>
        private void AddHittingPerformanceFromRow(RenlavanReportRunnerResult result, int i, string entityId, SplitType splitType)
        {
            SplitPerformance splitPerformance = CreateSplitPerformance(entityId, splitType);
            splitPerformance.Hitting.PlateAppearances = result.GetIntValue(i, "pa");
            splitPerformance.Hitting.AtBats = result.GetIntValue(i, "ab");
            splitPerformance.Hitting.HitsMade = result.GetIntValue(i, "h");
            splitPerformance.Hitting.HomeRuns = result.GetIntValue(i, "hr");
            splitPerformance.Hitting.Doubles = result.GetIntValue(i, "2b");
            splitPerformance.Hitting.Triples = result.GetIntValue(i, "3b");
            splitPerformance.Hitting.RunsBattedIn = result.GetIntValue(i, "rbi");
            splitPerformance.Hitting.Runs = result.GetIntValue(i, "r");
            splitPerformance.Hitting.StolenBases = result.GetIntValue(i, "sb");
            splitPerformance.Hitting.BaseOnBalls = result.GetIntValue(i, "bb");
            splitPerformance.Hitting.IntentionalBaseOnBalls = result.GetIntValue(i, "ibb");
            splitPerformance.Hitting.Strikeouts = result.GetIntValue(i, "so");
            splitPerformance.Hitting.HitByPitch = result.GetIntValue(i, "hbp");
            splitPerformance.Hitting.SacrificeFlies = result.GetIntValue(i, "sacf");
            splitPerformance.Hitting.SacrificeHits = result.GetIntValue(i, "sach");
            splitPerformance.Hitting.GamesPlayed = result.GetIntValue(i, "gp");
        }

        /// <summary>
        /// Copies one row's pitching columns the same way; whether a team or player id is passed
        /// depends on the caller.
        /// </summary>
        private void AddPitchingPerformanceFromRow(RenlavanReportRunnerResult result, int i, string entityId, SplitType splitType)
        {
            SplitPerformance splitPerformance = CreateSplitPerformance(entityId, splitType);
            splitPerformance.Pitching.TotalBallsThrown = result.GetIntValue(i, "pitb");
            splitPerformance.Pitching.TotalStrikesThrown = result.GetIntValue(i, "pits");
            splitPerformance.Pitching.PitchCount = result.GetIntValue(i, "pit");
            splitPerformance.Pitching.BaseOnBalls = result.GetIntValue(i, "pbb");
            splitPerformance.Pitching.IntentionalBaseOnBalls = result.GetIntValue(i, "pibb");
            splitPerformance.Pitching.StrikeoutsPitched = result.GetIntValue(i, "pso");
            splitPerformance.Pitching.EarnedRuns = result.GetIntValue(i, "er");
            splitPerformance.Pitching.Hits = result.GetIntValue(i, "oh");
            splitPerformance.Pitching.Runs = result.GetIntValue(i, "ra");

            splitPerformance.Pitching.BattersFaced = result.GetIntValue(i, "bf");
            splitPerformance.Pitching.AtBatsAgainst = result.GetIntValue(i, "oab");
            splitPerformance.Pitching.GroundOuts = result.GetIntValue(i, "ogbo");
            // Fly outs are the sum of two columns, for example 4 and 3 give 7.
            splitPerformance.Pitching.FlyOuts = result.GetIntValue(i, "oldvo") + result.GetIntValue(i, "opopo");
            splitPerformance.Pitching.GamesPlayed = result.GetIntValue(i, "gpit");
            splitPerformance.Pitching.Wins = result.GetIntValue(i, "pw");
            splitPerformance.Pitching.Losses = result.GetIntValue(i, "pl");
            splitPerformance.Pitching.Saves = result.GetIntValue(i, "sv");
            splitPerformance.Pitching.SaveOpportunities = result.GetIntValue(i, "svopp");
            // Stores the "ip" column value unchanged.
            splitPerformance.Pitching.OutsPitched = result.GetIntValue(i, "ip");
        }

        /// <summary>
        /// Determine the list of games in the pitcher's series, and translate them into our game ids
        /// </summary>
        private void CreateSeriesGameIdList(ScheduledGame scheduledGame)
        {
            if (_cacheService == null)
                return;

            string awayId = scheduledGame.AwayTeamId;
            string homeId = scheduledGame.HomeTeamId;
            // Regular-season series are inferred from dates, since the season schedule lists games
            // without grouping them.
            if (GameType == GameType.RegularSeason && _cacheService.SeasonSchedule?.Games != null)
            {
                // Keeps games between the same two clubs with either team at home, sorted by
                // scheduled time.
                List<ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities.GameData> orderedGames = _cacheService.SeasonSchedule.Games.Where(x => (x.Away.Id == awayId && x.Home.Id == homeId) || (x.Away.Id == homeId && x.Home.Id == awayId)).OrderBy(x => x.Scheduled).ToList();
                if (orderedGames.Count > 0)
                {
                    // Seeds prevDate with the first game's date, so the first gap is zero and the
                    // loop always opens a group before LastOrDefault is read.
                    DateTime prevDate = orderedGames.FirstOrDefault().Scheduled.GetValueOrDefault();

                    // Loop over the games and determine the series each one belongs to
                    List<GameSeries> series = new List<GameSeries> { };
                    foreach (ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities.GameData game in orderedGames)
                    {
                        DateTime gameDate = game.Scheduled.GetValueOrDefault();
                        double gameDiffDays = (gameDate - prevDate).TotalDays;
                        // TotalDays counts time of day, so gaps can be fractional. A new group
                        // starts when the gap is exactly zero or more than two days. Games on days
                        // 1, 2, 3, 10 and 11 give gaps 0, 1, 1, 7 and 1, which makes groups {1, 2,
                        // 3} and {10, 11}.
                        if (gameDiffDays == 0 || gameDiffDays > 2)
                        {
                            series.Add(new GameSeries());
                        }

                        GameSeries lastSeries = series.LastOrDefault();
                        lastSeries.GameIds.Add(game.Id);

                        prevDate = gameDate;
                    }

                    // Find the series that contains the current game
                    GameSeries currentSeries = series.Find(x => x.GameIds.Contains(scheduledGame.Id));
                    if (currentSeries != null)
                    {
                        // Translate each game in this series into the report game id
                        foreach (string gameId in currentSeries.GameIds)
                        {
                            // The scheduled game is left out so that series totals come only from
                            // the other games.
                            if (gameId == scheduledGame.Id)
                                continue;

                            // Games missing from the id map are dropped without error.
                            if (_gameIdMap.TryGetValue(gameId, out string rid))
                            {
                                _seriesGameIds.Add(rid);
                            }
                        }
                    }
                }
            }
            else if (GameType == GameType.Postseason)
            {
                if (_cacheService?.SeriesSchedule?.Series != null)
                {
                    var series = _cacheService.SeriesSchedule.Series.Find(x => x.Games.Any(y => y.Id == scheduledGame.Id));
                    if (series != null)
                    {
                         foreach (ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities.GameData game in series.Games)
                        {
                            if (game.Id == scheduledGame.Id)
                                continue;

                            if (_gameIdMap.TryGetValue(game.Id, out string rid))
                            {
                                _seriesGameIds.Add(rid);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns null for a null or empty id without asking the roster manager.
        /// </summary>
        private IRosterTeam GetRosterTeam(string teamId)
        {
            if (string.IsNullOrEmpty(teamId))
            {
                return null;
            }

            return RosterManager.Instance.GetTeamFromProvider<IRosterTeam>("mlb", "RenlavanApi", teamId);

        }
        #endregion
    }
}
