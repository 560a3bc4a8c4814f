/*
 * Rebuilds the season and career totals of each player on the two teams of a scheduled game, using
 * the NGSS statistics API. Once the game is closed or complete, it subtracts that game's boxscore,
 * so the totals exclude the game. Refresh takes the league code, roster name and season id from
 * the sport type and game date, clears the inherited PlayerSeasonData and PlayerCareerData lists
 * and resolves both teams. It then runs the season, career and subtraction steps in that order,
 * because subtraction only edits entries the first two steps added. Each step fetches JSON
 * synchronously through GetResponse, which logs failures and returns null so that the step is
 * skipped.
 */
using Newtonsoft.Json;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Plugins.RenlavanNba.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanNba.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss
{
    public class NgssNbaHistoricalDataService : HistoricalDataService
    {
        /// <summary>
        /// Placeholders in braces in these URL templates are filled with string Replace before each
        /// request.
        /// </summary>
        private const string BaseSeasonUrl = "https://api.ngss.nba.com:10000/Leagues/" +
                                             "{league-code}/seasons/{season-id}/statistics/players?Limit=0";

        private const string BaseCareerUrl = "https://api.ngss.nba.com:10000/Leagues/" +
                                             "{league-code}/statistics/playercareer?Limit=0";

        private const string BaseBoxscoreUrl = "https://api.ngss.nba.com:10000/games/" +
                                               "{game-id}/boxscore";

        private SportType _sportType;
        private RenlavanNbaSettingsManager _settingsManager;

        /// <summary>
        /// settingsManager supplies the API key, which is read again on every request in
        /// GetResponse.
        /// </summary>
        public NgssNbaHistoricalDataService(SportType sportType, RenlavanNbaSettingsManager settingsManager)
        {
            _settingsManager = settingsManager;
            _sportType = sportType;
        }

        /// <summary>
        /// Method to refresh stats after finishing a game
        /// </summary>
        /// <param name="scheduledGame"></param>
        public override void Refresh(ScheduledGame scheduledGame)
        {
            // Get the season id
            int seasonYear = scheduledGame.ScheduledDateTime.Year;
            // These defaults last only when _sportType matches none of the switch cases, because
            // each case sets both values. An unmatched type also skips the season-year adjustment.
            string rosterName = "nba";
            string leagueCode = "00";

            switch (_sportType)
            {
                case SportType.Nba:
                    // For NBA and NBDL, a game in months one to eight is counted under the
                    // previous year's season id. WNBA games keep the calendar year unchanged.
                    if (scheduledGame.ScheduledDateTime.Month < 9)
                    {
                        seasonYear--;
                    }

                    leagueCode = "00";
                    rosterName = "nba";
                    break;
                case SportType.Wnba:
                    leagueCode = "10";
                    rosterName = "wnba";
                    break;
                case SportType.Nbdl:
                    if (scheduledGame.ScheduledDateTime.Month < 9)
                    {
                        seasonYear--;
                    }

                    leagueCode = "20";
                    rosterName = "nbdl";
                    break;
            }

            // Example: an NBA game with Year 2024 and Month 3 gives seasonYear 2023, so seasonId
            // is "22023". The same month for WNBA gives "22024". The :0000 format pads the year to
            // four digits.
            string seasonId = $"2{seasonYear:0000}";

            // Clear any old data
            PlayerSeasonData.Clear();
            // Both lists are cleared before the team check. A game whose teams can't be resolved
            // therefore leaves them empty rather than holding the previous game's players.
            PlayerCareerData.Clear();

            // Get the teams
            IRosterTeam awayTeam = GetRosterTeam(rosterName, scheduledGame?.AwayTeamId);
            IRosterTeam homeTeam = GetRosterTeam(rosterName, scheduledGame?.HomeTeamId);

            // Refresh stops here if either team id is null or empty, or isn't found under the
            // RenlavanApi provider.
            if (awayTeam == null || homeTeam == null)
            {
                return;
            }

            // Get player season data
            RefreshPlayerSeasonData(rosterName, leagueCode, seasonId, awayTeam, homeTeam);

            // Get player career data
            RefreshPlayerCareerData(rosterName, leagueCode, awayTeam, homeTeam);

            // Remove last game stats from season
            SubtractGameResultsFromTotals(rosterName, scheduledGame);
        }

        /// <summary>
        /// Fetches totals for every player in the league and season with one request. It keeps only
        /// rows whose PersonId maps to a roster player on the away or home team, and each kept row
        /// adds one entry.
        /// </summary>
        private void RefreshPlayerSeasonData(string rosterName, string leagueCode, string seasonId, IRosterTeam awayTeam, IRosterTeam homeTeam)
        {
            // Find the players
            string url = BaseSeasonUrl
                .Replace("{league-code}", leagueCode)
                .Replace("{season-id}", seasonId);
            // Blocks the calling thread until the request finishes. A failed request yields null,
            // and the season list stays empty.
            StatisticsResponse data = GetResponse<StatisticsResponse>(url).GetAwaiter().GetResult();

            if (data == null)
            {
                return;
            }

            // Process the players
            foreach (StatisticsResponse.DataObject statistics in data.Data)
            {
                // Attempt to find player in database
                IRosterPlayer player = RosterManager.Instance.GetPlayerFromProvider<IRosterPlayer>(
                    rosterName, "Ngss", $"{statistics.PersonId}");

                // The && binds tighter than ||, so this skips players unknown to the roster as
                // well as players on neither team.
                if (player == null || player.Team != awayTeam && player.Team != homeTeam)
                {
                    continue;
                }

                PlayerSeasonData.Add(GetPerformanceFromDataObject(statistics, player.Id));
            }
        }

        /// <summary>
        /// Keeps a career row only if it has a season id and a family name, has TeamId 0, and has a
        /// StatisticSeasonType of "Regular". Only those rows are matched to away or home roster
        /// players, as in the season step.
        /// </summary>
        private void RefreshPlayerCareerData(string rosterName, string leagueCode, IRosterTeam awayTeam, IRosterTeam homeTeam)
        {
            string url = BaseCareerUrl
                .Replace("{league-code}", leagueCode);
            StatisticsResponse data = GetResponse<StatisticsResponse>(url).GetAwaiter().GetResult();

            if (data == null)
            {
                return;
            }

            // Process the players
            foreach (StatisticsResponse.DataObject statistics in data.Data)
            {
                if (string.IsNullOrEmpty(statistics.SeasonId)
                 || string.IsNullOrEmpty(statistics.FamilyName))
                {
                    continue;
                }

                // Get the total
                if (statistics.TeamId != 0)
                {
                    continue;
                }

                // The comparison ignores case, so "regular" or "REGULAR" also pass.
                if (string.Compare("Regular", statistics.StatisticSeasonType, true) != 0)
                {
                    continue;
                }

                // Attempt to find player in database
                IRosterPlayer player = RosterManager.Instance.GetPlayerFromProvider<IRosterPlayer>(
                    rosterName, "Ngss", $"{statistics.PersonId}");

                if (player == null || player.Team != awayTeam && player.Team != homeTeam)
                {
                    continue;
                }

                PlayerCareerData.Add(GetPerformanceFromDataObject(statistics, player.Id));
            }
        }

        /// <summary>
        /// Runs only for a game whose Status is exactly "closed" or "complete", compared
        /// case-sensitively. A null game or any other status leaves the totals untouched. Each
        /// boxscore player is looked up by Ngss id, and the game is subtracted from whichever
        /// season and career entries exist for them.
        /// </summary>
        private void SubtractGameResultsFromTotals(string rosterName, ScheduledGame scheduledGame)
        {
            // Only do this when the game is complete
            var status = scheduledGame?.Status;
            if (status != "closed" && status != "complete")
            {
                return;
            }

            // Request boxscore
            string url = BaseBoxscoreUrl
                .Replace("{game-id}", scheduledGame.NbaId);
            // scheduledGame.NbaId fills the {game-id} placeholder. A null response means nothing
            // is subtracted.
            BoxscoreResponse data = GetResponse<BoxscoreResponse>(url).GetAwaiter().GetResult();

            if (data == null)
            {
                return;
            }

            // Process the players
            IEnumerable<BoxscoreResponse.PlayerObject> players = data.Data.AwayTeam.Players.Concat(data.Data.HomeTeam.Players);
            // Away and home players are handled the same way. A player with no entry in a list is
            // skipped inside SubtractPerformance.
            foreach (BoxscoreResponse.PlayerObject player in players)
            {
                // Attempt to find player in database
                IRosterPlayer entity = RosterManager.Instance.GetPlayerFromProvider<IRosterPlayer>(
                    rosterName, "Ngss", $"{player.PersonId}");

                // No team check is needed here, because SubtractPerformance only changes players
                // already added by the two refresh steps.
                if (entity == null)
                {
                    continue;
                }

                // Subtract from
                SubtractPerformance(PlayerSeasonData, entity.Id, player);
                SubtractPerformance(PlayerCareerData, entity.Id, player);
            }
        }

        /// <summary>
        /// Copies one response row's totals into a HistoricalPerformance keyed by the roster player
        /// id, not the NGSS person id. Fields the statistics response has no value for are set to
        /// -9999, and SubtractPerformance leaves them unchanged.
        /// </summary>
        private HistoricalPerformance GetPerformanceFromDataObject(StatisticsResponse.DataObject stats, string id)
        {
            HistoricalPerformance result = new HistoricalPerformance();

            result.PerformerId = id;
            result.GamesPlayed = stats.SGames;
            result.Points = stats.SPoints;
            result.Assists = stats.SAssists;
            result.Blocks = stats.SBlocks;
            result.PersonalFouls = stats.SFouls;
            result.FlagrantFouls = -9999;
            result.TechnicalFouls = -9999;
            result.OffensiveFouls = -9999;
            result.FoulsDrawn = -9999;
            result.Rebounds = stats.SRebounds;
            result.Steals = stats.SSteals;
            result.Turnovers = stats.STurnovers;
            result.FieldGoalsMade = stats.SFieldGoalsMade;
            result.FieldGoalsAttempted = stats.SFieldGoalsAttempted;
            result.ThreePointsMade = stats.SThreePointersMade;
            result.ThreePointsAttempted = stats.SThreePointersAttempted;
            result.FreeThrowsMade = stats.SFreeThrowsMade;
            result.FreeThrowsAttempted = stats.SFreeThrowsAttempted;
            // SMinutes is read as an ISO 8601 duration, so "PT32M15S" becomes 32 minutes 15
            // seconds. Text not in that form makes XmlConvert throw FormatException.
            result.Minutes = XmlConvert.ToTimeSpan(stats.SMinutes);
            result.OffensiveRebounds = stats.SReboundsOffensive;
            result.DefensiveRebounds = stats.SReboundsDefensive;
            result.PointsOffTurnovers = -9999;
            result.FastBreakPoints = stats.SPointsFastBreak;
            result.SecondChancePoints = -9999;
            result.PointsInPaint = -9999;

            return result;
        }

        /// <summary>
        /// Finds the first entry with the same PerformerId and subtracts each boxscore count from
        /// it. If there is no entry, the list is unchanged. Fields fixed at -9999 are not touched.
        /// </summary>
        private void SubtractPerformance(List<HistoricalPerformance> list, string id, BoxscoreResponse.PlayerObject player)
        {
            HistoricalPerformance result = list.Find(x => x.PerformerId == id);
            if (result == null)
            {
                return;
            }
            BoxscoreResponse.StatisticsObject stats = player.Statistics;

            // GamesPlayed drops by one only for a listed player who played some minutes.
            // For example, 40 games and 800 points minus a 25-point game gives 39 games and 775
            // points.
            result.GamesPlayed = result.GamesPlayed - (XmlConvert.ToTimeSpan(stats.SMinutes) > TimeSpan.Zero ? 1 : 0);
            result.Points = result.Points - stats.SPoints;
            result.Assists = result.Assists - stats.SAssists;
            result.Blocks = result.Blocks - stats.SBlocks;
            result.PersonalFouls = result.PersonalFouls - stats.SFouls;
            result.Rebounds = result.Rebounds - stats.SRebounds;
            result.Steals = result.Steals - stats.SSteals;
            result.Turnovers = result.Turnovers - stats.STurnovers;
            result.FieldGoalsMade = result.FieldGoalsMade - stats.SFieldGoalsMade;
            result.FieldGoalsAttempted = result.FieldGoalsAttempted - stats.SFieldGoalsAttempted;
            result.ThreePointsMade = result.ThreePointsMade - stats.SThreePointersMade;
            result.ThreePointsAttempted = result.ThreePointsAttempted - stats.SThreePointersAttempted;
            result.FreeThrowsMade = result.FreeThrowsMade - stats.SFreeThrowsMade;
            result.FreeThrowsAttempted = result.FreeThrowsAttempted - stats.SFreeThrowsAttempted;
            // This is TimeSpan subtraction. For example, 1500 minutes minus a game of 32 minutes
            // 15 seconds leaves 1467 minutes 45 seconds.
            result.Minutes = result.Minutes - XmlConvert.ToTimeSpan(stats.SMinutes);
            result.OffensiveRebounds = result.OffensiveRebounds - stats.SReboundsOffensive;
            result.DefensiveRebounds = result.DefensiveRebounds - stats.SReboundsDefensive;
            result.FastBreakPoints = result.FastBreakPoints - stats.SPointsFastBreak;
        }

        /// <summary>
        /// Sends one GET with the x-api-key header, throws on a non-success status and deserializes
        /// the body into T with Json.NET. Any exception, whether from the network, the status check
        /// or the JSON, is logged and becomes null, and callers treat null as "skip this step".
        /// </summary>
        private async Task<T> GetResponse<T>(string url) where T : class
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Add("x-api-key", _settingsManager.NgssAuthorizationKey);

                    using (HttpResponseMessage response = await client.GetAsync(url))
                    {
                        response.EnsureSuccessStatusCode();
                        string contents = await response.Content.ReadAsStringAsync();
                        return JsonConvert.DeserializeObject<T>(contents);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Instance.LogError("sr.nba", "NgssNbaHistoricalDataService", "Error fetching historical data: " + ex.Message);
                return default(T);
            }
        }

        /// <summary>
        /// Teams are looked up by their "RenlavanApi" provider id, while players use "Ngss" ids.
        /// A null or empty id returns null, which ends Refresh early.
        /// </summary>
        private IRosterTeam GetRosterTeam(string rosterName, string teamId)
        {
            if (string.IsNullOrEmpty(teamId))
            {
                return null;
            }

            return RosterManager.Instance.GetTeamFromProvider<IRosterTeam>(rosterName, "RenlavanApi", teamId);
        }

        /// <summary>
        /// Meta object
        /// </summary>
        public class MetaObject
        {
            [JsonProperty("version")]
            public string Version { get; set; } = string.Empty;

            [JsonProperty("request")]
            public string Request { get; set; } = string.Empty;

            [JsonProperty("time")]
            public string Time { get; set; } = string.Empty;

            [JsonProperty("code")]
            public int Code { get; set; } = 0;

            [JsonProperty("count")]
            public int Count { get; set; } = 0;

            [JsonProperty("limit")]
            public int Limit { get; set; } = 0;
        }

        /// <summary>
        /// Top level response object
        /// </summary>
        public class StatisticsResponse
        {
            [JsonProperty("meta")]
            public MetaObject Meta { get; set; } = new MetaObject();

            /// <summary>
            /// Data has no setter, so Json.NET adds items to this existing list. A response without
            /// "data" leaves it empty rather than null.
            /// </summary>
            [JsonProperty("data")]
            public List<DataObject> Data { get; } = new List<DataObject>();

            public class DataObject
            {
                /// <summary>
                /// Formatted as a decimal string, this is the Ngss provider id used to find roster
                /// players.
                /// </summary>
                [JsonProperty("personId")]
                public int PersonId { get; set; } = 0;
                [JsonProperty("name")]
                public string Name { get; set; } = string.Empty;
                [JsonProperty("nameI")]
                public string NameI { get; set; } = string.Empty;
                [JsonProperty("firstName")]
                public string FirstName { get; set; } = string.Empty;
                /// <summary>
                /// Career rows with an empty family name are skipped.
                /// </summary>
                [JsonProperty("familyName")]
                public string FamilyName { get; set; } = string.Empty;
                /// <summary>
                /// Career rows with an empty season id are skipped.
                /// </summary>
                [JsonProperty("seasonId")]
                public string SeasonId { get; set; } = string.Empty;
                [JsonProperty("leagueCode")]
                public string LeagueCode { get; set; } = string.Empty;
                /// <summary>
                /// Career rows are kept only when this is 0; the season step ignores it.
                /// </summary>
                [JsonProperty("teamId")]
                public int TeamId { get; set; } = 0;
                [JsonProperty("teamName")]
                public string TeamName { get; set; } = string.Empty;
                [JsonProperty("teamCity")]
                public string TeamCity { get; set; } = string.Empty;
                [JsonProperty("sGames")]
                public int SGames { get; set; } = 0;
                [JsonProperty("sGamesStarted")]
                public int SGamesStarted { get; set; } = 0;
                /// <summary>
                /// Parsed as an ISO 8601 duration by XmlConvert.ToTimeSpan.
                /// </summary>
                [JsonProperty("sMinutes")]
                public string SMinutes { get; set; } = string.Empty;
                [JsonProperty("sMinutesPerGame")]
                public string SMinutesPerGame { get; set; } = string.Empty;
                [JsonProperty("sFieldGoalsMade")]
                public int SFieldGoalsMade { get; set; } = 0;
                [JsonProperty("sFieldGoalsAttempted")]
                public int SFieldGoalsAttempted { get; set; } = 0;
                [JsonProperty("sFieldGoalsPercentage")]
                public double SFieldGoalsPercentage { get; set; } = 0;
                [JsonProperty("sThreePointersMade")]
                public int SThreePointersMade { get; set; } = 0;
                [JsonProperty("sThreePointersAttempted")]
                public int SThreePointersAttempted { get; set; } = 0;
                [JsonProperty("sThreePointersPercentage")]
                public double SThreePointersPercentage { get; set; } = 0;
                [JsonProperty("sFreeThrowsMade")]
                public int SFreeThrowsMade { get; set; } = 0;
                [JsonProperty("sFreeThrowsAttempted")]
                public int SFreeThrowsAttempted { get; set; } = 0;
                [JsonProperty("sFreeThrowsPercentage")]
                public double SFreeThrowsPercentage { get; set; } = 0;
                [JsonProperty("sReboundsOffensive")]
                public int SReboundsOffensive { get; set; } = 0;
                [JsonProperty("sReboundsOffensivePerGame")]
                public double SReboundsOffensivePerGame { get; set; } = 0;
                [JsonProperty("sReboundsDefensive")]
                public int SReboundsDefensive { get; set; } = 0;
                [JsonProperty("sReboundsDefensivePerGame")]
                public double SReboundsDefensivePerGame { get; set; } = 0;
                [JsonProperty("sRebounds")]
                public int SRebounds { get; set; } = 0;
                [JsonProperty("sReboundsPerGame")]
                public double SReboundsPerGame { get; set; } = 0;
                [JsonProperty("sAssists")]
                public int SAssists { get; set; } = 0;
                [JsonProperty("sAssistsPerGame")]
                public double SAssistsPerGame { get; set; } = 0;
                [JsonProperty("sBlocks")]
                public int SBlocks { get; set; } = 0;
                [JsonProperty("sBlocksPerGame")]
                public double SBlocksPerGame { get; set; } = 0;
                [JsonProperty("sFouls")]
                public int SFouls { get; set; } = 0;
                [JsonProperty("sFoulsPerGame")]
                public double SFoulsPerGame { get; set; } = 0;
                [JsonProperty("sSteals")]
                public int SSteals { get; set; } = 0;
                [JsonProperty("sStealsPerGame")]
                public double SStealsPerGame { get; set; } = 0;
                [JsonProperty("sTurnovers")]
                public int STurnovers { get; set; } = 0;
                [JsonProperty("sTurnoversPerGame")]
                public double STurnoversPerGame { get; set; } = 0;
                [JsonProperty("sPointsFastBreak")]
                public int SPointsFastBreak { get; set; } = 0;
                [JsonProperty("sPointsLayup")]
                public int SPointsLayup { get; set; } = 0;
                [JsonProperty("sPointsDunk")]
                public int SPointsDunk { get; set; } = 0;
                [JsonProperty("sPoints")]
                public int SPoints { get; set; } = 0;
                [JsonProperty("sPointsPerGame")]
                public double SPointsPerGame { get; set; } = 0;
                [JsonProperty("seasonSubType")]
                public string SeasonSubType { get; set; } = string.Empty;
                /// <summary>
                /// Career rows are kept only when this equals "Regular", ignoring case.
                /// </summary>
                [JsonProperty("statisticSeasonType")]
                public string StatisticSeasonType { get; set; } = string.Empty;
            }
        }

        /// <summary>
        /// Top level response object
        /// </summary>
        public class BoxscoreResponse
        {
            [JsonProperty("data")]
            public DataObject Data { get; } = new DataObject();

            [JsonProperty("meta")]
            public MetaObject Meta { get; set; } = new MetaObject();

            public class DataObject
            {
                [JsonProperty("gameId")]
                public string GameId { get; set; } = string.Empty;

                [JsonProperty("awayTeam")]
                public TeamObject AwayTeam { get; } = new TeamObject();

                [JsonProperty("homeTeam")]
                public TeamObject HomeTeam { get; } = new TeamObject();
            }

            public class TeamObject
            {
                [JsonProperty("teamId")]
                public int TeamId { get; set; } = 0;

                [JsonProperty("players")]
                public List<PlayerObject> Players { get; } = new List<PlayerObject>();
            }

            public class PlayerObject
            {
                [JsonProperty("personId")]
                public int PersonId { get; set; } = 0;

                [JsonProperty("statistics")]
                public StatisticsObject Statistics { get; } = new StatisticsObject();
            }

            /// <summary>
            /// One player's counts for a single game, subtracted field by field in
            /// SubtractPerformance.
            /// </summary>
            public class StatisticsObject
            {
                /// <summary>
                /// A duration above zero is what makes SubtractPerformance remove one game played.
                /// </summary>
                [JsonProperty("sMinutes")]
                public string SMinutes { get; set; } = string.Empty;
                [JsonProperty("sFieldGoalsMade")]
                public int SFieldGoalsMade { get; set; } = 0;
                [JsonProperty("sFieldGoalsAttempted")]
                public int SFieldGoalsAttempted { get; set; } = 0;
                [JsonProperty("sThreePointersMade")]
                public int SThreePointersMade { get; set; } = 0;
                [JsonProperty("sThreePointersAttempted")]
                public int SThreePointersAttempted { get; set; } = 0;
                [JsonProperty("sFreeThrowsMade")]
                public int SFreeThrowsMade { get; set; } = 0;
                [JsonProperty("sFreeThrowsAttempted")]
                public int SFreeThrowsAttempted { get; set; } = 0;
                [JsonProperty("sReboundsOffensive")]
                public int SReboundsOffensive { get; set; } = 0;
                [JsonProperty("sReboundsDefensive")]
                public int SReboundsDefensive { get; set; } = 0;
                [JsonProperty("sRebounds")]
                public int SRebounds { get; set; } = 0;
                [JsonProperty("sAssists")]
                public int SAssists { get; set; } = 0;
                [JsonProperty("sBlocks")]
                public int SBlocks { get; set; } = 0;
                [JsonProperty("sFouls")]
                public int SFouls { get; set; } = 0;
                [JsonProperty("sSteals")]
                public int SSteals { get; set; } = 0;
                [JsonProperty("sTurnovers")]
                public int STurnovers { get; set; } = 0;
                [JsonProperty("sPointsFastBreak")]
                public int SPointsFastBreak { get; set; } = 0;
                [JsonProperty("sPoints")]
                public int SPoints { get; set; } = 0;
            }
        }
    }
}
