/*
 * Refreshes a game's historical NBA stats: it resets the inherited player and team collections,
 * runs five stored reports through the shared RenlavanNbaReportRunner, keeps only rows that
 * resolve to the game's two teams, and logs which players were loaded. Refresh drives the order.
 * It sets the runner's game-id filter name and the GameType first, then resolves both teams,
 * derives the season start year, and calls each Refresh* method. Every Refresh* method blocks on
 * RunAsync, matches each row to a roster entity through the RosterManager singleton, and builds a
 * HistoricalPerformance with GetPerformanceFromRow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Plugins.RenlavanReports.Utilities;

namespace SportsDataInterface.Plugins.RenlavanNba.Services
{
    public class RenlavanNbaHistoricalDataService : HistoricalDataService
    {
        /// <summary>
        /// Every call starts from empty collections, so a failed team lookup or a null report
        /// leaves nothing from an earlier game behind.
        /// </summary>
        public override void Refresh(ScheduledGame scheduledGame)
        {
            PlayerSeasonData.Clear();
            PlayerPostseasonData.Clear();
            PlayerCareerData.Clear();
            TeamSeasonData.Clear();
            TeamPostseasonData.Clear();

            // Both calls come before any report runs: the filter name is set on the shared runner
            // instance, and GameType is read by the player filters below.
            SetGameIdsFilterName();
            UpdateGameType(scheduledGame);

            var awayTeam = GetRosterTeam(scheduledGame?.AwayTeamId);
            var homeTeam = GetRosterTeam(scheduledGame?.HomeTeamId);

            // If either team is not in the roster, no report is run and the collections stay
            // empty.
            if (awayTeam == null || homeTeam == null)
            {
                return;
            }

            // season is the starting year of our season. We are in 2022 but the 22-23 season is starting so we pass 2022
            var season = scheduledGame.ScheduledDateTime.Year;

            // if before September, it hasn't rolled over yet (e.g. Aug 2022, still in the 2021-2022 season)
            if (scheduledGame.ScheduledDateTime.Month < 9)
            {
                season--;
            }

            // Every report gets the scheduled game's SrId as the game to exclude.
            RefreshPlayerSeasonData(awayTeam, homeTeam, season, scheduledGame.SrId);
            RefreshPlayerPostseasonData(awayTeam, homeTeam, season, scheduledGame.SrId);
            RefreshPlayerCareerData(awayTeam, homeTeam, season, scheduledGame.SrId);
            RefreshTeamSeasonData(awayTeam, homeTeam, season, scheduledGame.SrId);
            RefreshTeamPostseasonData(awayTeam, homeTeam, season, scheduledGame.SrId);

            // Only season and career data are logged. Players that no longer resolve in the roster
            // are left out of the list, not logged as missing.
            var playerNames = new List<string>();
            foreach (var perf in PlayerSeasonData)
            {
                var player = RosterManager.Instance.GetPlayer<IRosterPlayer>("nba", perf.PerformerId);
                if (player == null)
                {
                    continue;
                }

                playerNames.Add($"{player.FirstName} {player.LastName}");
            }

            LogManager.Instance.LogMessage("sr.nba", nameof(RenlavanNbaHistoricalDataService), 
                $"Loaded season data for the following players:\n\n{string.Join("\n", playerNames)}");

            // The same list is reused for the career log, so it is cleared after the season
            // message.
            playerNames.Clear();
            foreach (var perf in PlayerCareerData)
            {
                var player = RosterManager.Instance.GetPlayer<IRosterPlayer>("nba", perf.PerformerId);
                if (player == null)
                {
                    continue;
                }

                playerNames.Add($"{player.FirstName} {player.LastName}");
            }

            LogManager.Instance.LogMessage("sr.nba", nameof(RenlavanNbaHistoricalDataService),
                $"Loaded career data for the following players:\n\n{string.Join("\n", playerNames)}");
        }

        /// <summary>
        /// Picks the filter column name from the first roster team that has a non-empty "Radar360"
        /// provider id. If that id does not start with "sr:competitor:", the name becomes
        /// "game_id_global". If no team has such an id, "gameIds" stays.
        /// </summary>
        private void SetGameIdsFilterName()
        {
            // determine what ID to use when excluding game from report
            var roster = RosterManager.Instance.GetRoster<BasketballRoster>("nba");
            var gameIdsFilterName = "gameIds";

            foreach (var rt in roster.Teams)
            {
                var pr = rt.Providers.FirstOrDefault(x => x.ProviderName == "Radar360");

                if (pr == null || string.IsNullOrEmpty(pr.Id))
                {
                    continue;
                }

                if (!pr.Id.StartsWith("sr:competitor:"))
                {
                    gameIdsFilterName = "game_id_global";
                }
                
                // The loop stops after the first usable provider id, so later teams never change
                // the choice.
                break;
            }

            RenlavanNbaReportRunner.Instance.SetGameIdsFilterName(gameIdsFilterName);
        }

        /// <summary>
        /// Sets GameType from the first three characters of NbaId, with RegularSeason as the
        /// default. For example, "0042300101" gives "004", which is Postseason. A prefix with no
        /// matching case, such as "007", or an id shorter than three characters leaves
        /// RegularSeason.
        /// </summary>
        private void UpdateGameType(ScheduledGame scheduledGame)
        {
            GameType = GameType.RegularSeason;

            if (scheduledGame.NbaId.Length < 3)
            {
                return;
            }

            switch (scheduledGame.NbaId.Substring(0, 3))
            {
                case "001":
                    GameType = GameType.Preseason;
                    break;
                case "002":
                    GameType = GameType.RegularSeason;
                    break;
                case "003":
                    GameType = GameType.AllStar;
                    break;
                case "004":
                case "005":
                case "006":
                    GameType = GameType.Postseason;
                    break;
            }
        }

        /// <summary>
        /// Each row can carry several provider ids for one player. FindPlayerInProviders resolves
        /// them to a single roster player, whose Id becomes the PerformerId.
        /// </summary>
        private void RefreshPlayerSeasonData(IRosterTeam awayTeam, IRosterTeam homeTeam, int season, string excludedGameId)
        {
            // The call blocks on the async report, so Refresh runs synchronously on the caller's
            // thread.
            var report = RenlavanNbaReportRunner.Instance
                .RunAsync("b39fb8b0-e234-11ee-9df4-477a9c38d48c", season, excludedGameId)
                .GetAwaiter()
                .GetResult();

            // A null report leaves PlayerSeasonData empty without raising an error.
            if (report == null)
            {
                return;
            }

            for (var i = 0; i < report.RowCount; i++)
            {
                var playerIds = report.GetPlayerIds(i).ToArray();
                var player = RosterManager.Instance.FindPlayerInProviders<IRosterPlayer>("nba", playerIds);
                // Rows for players on neither team are dropped, except in an AllStar game, where
                // every resolved player is kept whatever team the roster gives.
                if (player == null || (GameType != GameType.AllStar && player.Team != awayTeam && player.Team != homeTeam))
                {
                    continue;
                }

                PlayerSeasonData.Add(GetPerformanceFromRow(report, i, player.Id));
            }
        }

        /// <summary>
        /// Works like RefreshPlayerSeasonData, but uses a different report and fills
        /// PlayerPostseasonData.
        /// </summary>
        private void RefreshPlayerPostseasonData(IRosterTeam awayTeam, IRosterTeam homeTeam, int season, string excludedGameId)
        {
            var report = RenlavanNbaReportRunner.Instance
                .RunAsync("e5289e40-1629-11f0-b8e1-4560f6f3cd9b", season, excludedGameId)
                .GetAwaiter()
                .GetResult();

            if (report == null)
            {
                return;
            }

            for (var i = 0; i < report.RowCount; i++)
            {
                var playerIds = report.GetPlayerIds(i).ToArray();
                var player = RosterManager.Instance.FindPlayerInProviders<IRosterPlayer>("nba", playerIds);
                if (player == null || (GameType != GameType.AllStar && player.Team != awayTeam && player.Team != homeTeam))
                {
                    continue;
                }

                PlayerPostseasonData.Add(GetPerformanceFromRow(report, i, player.Id));
            }
        }

        /// <summary>
        /// Uses the same report id as the season query, through the overload that takes 1990 and
        /// the season. Unlike the season and postseason methods, it always filters by team, even in
        /// an AllStar game.
        /// </summary>
        private void RefreshPlayerCareerData(IRosterTeam awayTeam, IRosterTeam homeTeam, int season, string excludedGameId)
        {
            var report = RenlavanNbaReportRunner.Instance
                .RunAsync("b39fb8b0-e234-11ee-9df4-477a9c38d48c", 1990, season, excludedGameId)
                .GetAwaiter()
                .GetResult();

            if (report == null)
            {
                return;
            }

            for (var i = 0; i < report.RowCount; i++)
            {
                var playerIds = report.GetPlayerIds(i).ToArray();
                var player = RosterManager.Instance.FindPlayerInProviders<IRosterPlayer>("nba", playerIds);
                if (player == null || (player.Team != awayTeam && player.Team != homeTeam))
                {
                    continue;
                }

                PlayerCareerData.Add(GetPerformanceFromRow(report, i, player.Id));
            }
        }

        /// <summary>
        /// Team rows are matched by provider team ids. Only rows that resolve to exactly the away
        /// or home roster team are kept, so at most those two teams add entries, unless a report
        /// returns duplicate rows.
        /// </summary>
        private void RefreshTeamSeasonData(IRosterTeam awayTeam, IRosterTeam homeTeam, int season, string excludedGameId)
        {
            var report = RenlavanNbaReportRunner.Instance
                .RunAsync("3d8747e0-7f4d-11ef-83b6-7da3c78a8fa5", season, excludedGameId)
                .GetAwaiter()
                .GetResult();

            if (report == null)
            {
                return;
            }

            for (var i = 0; i < report.RowCount; i++)
            {
                var teamIds = report.GetTeamIds(i).ToArray();
                var team = RosterManager.Instance.FindTeamInProviders<IRosterTeam>("nba", teamIds);
                if (team == null || (team != awayTeam && team != homeTeam))
                {
                    continue;
                }

                TeamSeasonData.Add(GetPerformanceFromRow(report, i, team.Id));
            }
        }

        /// <summary>
        /// Works like RefreshTeamSeasonData, but uses a different report and fills
        /// TeamPostseasonData.
        /// </summary>
        private void RefreshTeamPostseasonData(IRosterTeam awayTeam, IRosterTeam homeTeam, int season, string excludedGameId)
        {
            var report = RenlavanNbaReportRunner.Instance
                .RunAsync("c9c01c90-162f-11f0-bd3e-53c074011faa", season, excludedGameId)
                .GetAwaiter()
                .GetResult();

            if (report == null)
            {
                return;
            }

            for (var i = 0; i < report.RowCount; i++)
            {
                var teamIds = report.GetTeamIds(i).ToArray();
                var team = RosterManager.Instance.FindTeamInProviders<IRosterTeam>("nba", teamIds);
                if (team == null || (team != awayTeam && team != homeTeam))
                {
                    continue;
                }

                TeamPostseasonData.Add(GetPerformanceFromRow(report, i, team.Id));
            }
        }

        /// <summary>
        /// Maps one report row to a HistoricalPerformance by column name. i is the row index and id
        /// is the roster id stored as PerformerId. The "minutes" column is read as seconds: a value
        /// of 1800 becomes a 30-minute TimeSpan.
        /// </summary>
        private HistoricalPerformance GetPerformanceFromRow(RenlavanReportRunnerResult result, int i, string id)
        {
            return new HistoricalPerformance
            {
                PerformerId = id,
                GamesPlayed = result.GetIntValue(i, "games_played"),
                Points = result.GetIntValue(i, "points"),
                Assists = result.GetIntValue(i, "assists"),
                Blocks = result.GetIntValue(i, "blocks"),
                PersonalFouls = result.GetIntValue(i, "personal_fouls"),
                FlagrantFouls = result.GetIntValue(i, "flagrant_fouls"),
                TechnicalFouls = result.GetIntValue(i, "player_tech_fouls"),
                OffensiveFouls = result.GetIntValue(i, "off_fouls"),
                FoulsDrawn = result.GetIntValue(i, "fouls_drawn"),
                Rebounds = result.GetIntValue(i, "rebounds"),
                Steals = result.GetIntValue(i, "steals"),
                Turnovers = result.GetIntValue(i, "player_turnovers"),
                FieldGoalsMade = result.GetIntValue(i, "fgm"),
                FieldGoalsAttempted = result.GetIntValue(i, "fga"),
                ThreePointsMade = result.GetIntValue(i, "three_made"),
                ThreePointsAttempted = result.GetIntValue(i, "three_att"),
                FreeThrowsMade = result.GetIntValue(i, "ftm"),
                FreeThrowsAttempted = result.GetIntValue(i, "fta"),
                Minutes = TimeSpan.FromSeconds(result.GetIntValue(i, "minutes")),
                OffensiveRebounds = result.GetIntValue(i, "off_rebounds"),
                DefensiveRebounds = result.GetIntValue(i, "def_rebs"),
                PointsOffTurnovers = result.GetIntValue(i, "pts_off_to"),
                FastBreakPoints = result.GetIntValue(i, "fast_break_points"),
                SecondChancePoints = result.GetIntValue(i, "second_chance_points"),
                PointsInPaint = result.GetIntValue(i, "points_in_paint"),
            };
        }

        /// <summary>
        /// A null or empty id returns null without asking the roster, and Refresh then stops early.
        /// Otherwise the team is looked up through its "RenlavanApi" provider id.
        /// </summary>
        private IRosterTeam GetRosterTeam(string teamId)
        {
            if (string.IsNullOrEmpty(teamId))
            {
                return null;
            }

            return RosterManager.Instance.GetTeamFromProvider<IRosterTeam>("nba", "RenlavanApi", teamId);
        }
    }
}
