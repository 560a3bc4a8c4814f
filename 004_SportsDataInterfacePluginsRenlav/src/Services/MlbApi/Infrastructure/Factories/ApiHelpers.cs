/*
 * Reads MLB game feed data for one team at a time. GetTeamSide resolves a team id to the away or
 * home side of the game. The team, probable pitcher, linescore and boxscore getters then use that
 * side to pick the matching half of each feed section. Other helpers classify plays by their
 * result event name and credit codes, and read game status and offense or defense state from the
 * live linescore. All members are static and keep no state, so they can be called in any order.
 */
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.Responses;
using System;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.Infrastructure.Factories
{
    public static class ApiHelpers
    {

        /// <summary>
        /// Returns "Away" or "Home" by comparing the id with each side's team id, checking away
        /// first. Null or empty ids, and ids matching neither side, give null, which each
        /// side-based getter turns into a null result.
        /// </summary>
        private static string GetTeamSide(GameFeed gameFeed, string teamId)
        {
            if (teamId == null || string.IsNullOrEmpty(teamId))
                return null;

            GameDataTeams teams = gameFeed?.GameData?.Teams;
            if (teams?.Away.Id == teamId)
                return "Away";
            if (teams?.Home.Id == teamId)
                return "Home";

            return null;
        }

        /// <summary>
        /// Status code "L" marks a live game; a missing status falls back to an empty string, so
        /// the result is false.
        /// </summary>
        public static bool IsGameInProgress(GameFeed gameFeed)
            => (gameFeed.GameData?.Status?.AbstractGameCode ?? "") == "L";

        /// <summary>
        /// Only the status code "F" counts as final; a missing status compares as null and gives
        /// false.
        /// </summary>
        public static bool IsGameFinal(GameFeed gameFeed)
            => gameFeed.GameData?.Status?.AbstractGameCode == "F";

        public static Person GetProbablePitcher(GameFeed gameFeed, string teamId)
        {
            GameDataProbables probables = gameFeed?.GameData?.ProbablePitchers;
            switch (GetTeamSide(gameFeed, teamId))
            {
                case "Away":
                    return probables?.Away;
                case "Home":
                    return probables?.Home;
            }
            return null;
        }

        /// <summary>
        /// Takes the last id in the team's boxscore pitcher list as the pitcher now in the game;
        /// for example, id 123 is looked up under the key "ID123" in the game's player table. An
        /// empty list or a key that is not found falls back to the probable pitcher.
        /// </summary>
        public static Person GetCurrentPitcher(GameFeed gameFeed, string teamId)
        {
            BoxscoreTeam boxscoreTeam = GetBoxscoreTeam(gameFeed, teamId);
            string lastPitcher = boxscoreTeam?.Pitchers.LastOrDefault();
            if (!string.IsNullOrEmpty(lastPitcher))
            {
                string entry = "ID" + lastPitcher;
                if (gameFeed.GameData.Players.TryGetValue(entry, out GameDataPlayer player))
                    return player;
            }
            return GetProbablePitcher(gameFeed, teamId);
        }

        public static GameDataTeam GetTeam(GameFeed gameFeed, string teamId)
        {
            GameDataTeams teams = gameFeed?.GameData?.Teams;
            switch (GetTeamSide(gameFeed, teamId))
            {
                case "Away":
                    return teams?.Away;
                case "Home":
                    return teams?.Home;
            }
            return null;
        }

        /// <summary>
        /// An inning of 0 selects the game totals. Any other number picks the inning entry whose
        /// Num matches, so inning 3 reads the third-inning split, and an inning not yet in the list
        /// gives null.
        /// </summary>
        public static LinescoreTeam GetLinescoreTeam(GameFeed gameFeed, string teamId, int inning = 0)
        {
            GameFeedLinescore linescore = gameFeed?.LiveData?.Linescore;
            LinescoreTeams teams = inning == 0 ? linescore?.Teams : linescore?.Innings?.Find(x => x.Num == inning);
            switch (GetTeamSide(gameFeed, teamId))
            {
                case "Away":
                    return teams?.Away;
                case "Home":
                    return teams?.Home;
            }
            return null;
        }

        public static BoxscoreTeam GetBoxscoreTeam(GameFeed gameFeed, string teamId)
        {
            GameFeedBoxscore boxscore = gameFeed?.LiveData?.Boxscore;
            BoxscoreTeams teams = boxscore?.Teams;
            switch (GetTeamSide(gameFeed, teamId))
            {
                case "Away":
                    return teams?.Away;
                case "Home":
                    return teams?.Home;
            }
            return null;
        }

        /// <summary>
        /// Maps a play's result event text to an at-bat type by exact, case-sensitive match.
        /// Strikeouts that end in double or triple plays count as plain strikeouts, and any text
        /// not listed gives Unknown.
        /// </summary>
        public static AtBatType GetAtBatType(string eventName)
        {
            switch (eventName)
            {
                case "Single":
                    return AtBatType.Single;
                case "Double":
                    return AtBatType.Double;
                case "Triple":
                    return AtBatType.Triple;
                case "Home Run":
                    return AtBatType.HomeRun;
                case "Field Error":
                    return AtBatType.ReachedOnError;
                case "Fielders Choice":
                case "Fielders Choice Out":
                case "Forceout":
                    return AtBatType.FieldersChoice;

                case "Groundout":
                    return AtBatType.Groundout;
                case "Lineout":
                    return AtBatType.Lineout;
                case "Flyout":
                    return AtBatType.Flyout;
                case "Pop Out":
                    return AtBatType.Popout;
                case "Grounded Into DP":
                    return AtBatType.GIDP;
                case "Grounded Into TP":
                    return AtBatType.GITP;
                case "Strikeout":
                case "Strike Out":
                case "Strikeout Double Play":
                case "Strikeout Triple Play":
                    return AtBatType.Strikeout;
                case "Double Play":
                    return AtBatType.LIDP;
                case "Triple Play":
                    return AtBatType.LITP;

                case "Sac Fly":
                case "Sac Fly Double Play":
                    return AtBatType.SacFly;
                case "Catcher Interference":
                    return AtBatType.ReachedOnInterference;
                case "Sac Bunt":
                case "Sac Bunt Double Play":
                    return AtBatType.SacBunt;

                case "Walk":
                    return AtBatType.Walk;
                case "Intent Walk":
                    return AtBatType.IntentionalWalk;
                case "Hit By Pitch":
                    return AtBatType.HitByPitch;
            }
            return AtBatType.Unknown;
        }

        /// <summary>
        /// An at-bat is official only when the play credits a plate appearance and the same player
        /// also holds a "b_ab" credit; a play with no "b_pa" credit returns false.
        /// </summary>
        public static bool IsOfficialAtBat(Play play)
        {
            Person batter = GetCreditedPlateAppearanceBatter(play);
            return batter != null ? play.Credits.Any(x => x.Credit == "b_ab" && x.Player.Id == batter.Id) : false;
        }

        public static PlayEventPitcher GetPlayEventPitcher(PlayEvent playEvent) => playEvent.Defense.Pitcher;

        public static Person GetCreditedPlateAppearanceBatter(Play play)
            => play.Credits.FirstOrDefault(x => x.Credit == "b_pa")?.Player;

        public static bool IsPlateAppearance(Play play)
        {
            Person batter = GetCreditedPlateAppearanceBatter(play);
            return batter != null;
        }

        /// <summary>
        /// Scoring position means second or third base is occupied, judged by a non-empty runner id
        /// on either base.
        /// </summary>
        public static bool HasRunnersInScoringPosition(PlayEvent playEvent)
            => !string.IsNullOrEmpty(playEvent.Offense.Second.Id) || !string.IsNullOrEmpty(playEvent.Offense.Third.Id);

        public static bool IsOffense(GameFeed gameFeed, string teamId) => gameFeed.LiveData?.Linescore?.Offense?.Team?.Id == teamId;
        public static bool IsDefense(GameFeed gameFeed, string teamId) => gameFeed.LiveData?.Linescore?.Defense?.Team?.Id == teamId;

        /// <summary>
        /// Offense is checked before defense; a team that is neither gives null.
        /// </summary>
        public static int? GetBattingOrder(GameFeed gameFeed, string teamId)
        {
            GameFeedLinescore linescore = gameFeed.LiveData?.Linescore;
            if (IsOffense(gameFeed, teamId))
                return linescore.Offense.BattingOrder;
            if (IsDefense(gameFeed, teamId))
                return linescore.Defense.BattingOrder;
            return null;
        }
    }
}
