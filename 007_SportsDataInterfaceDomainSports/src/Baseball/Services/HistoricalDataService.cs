/*
 * Abstract base for services that combine a game's performance with players' and teams' split
 * statistics. A protected cache maps each entity id to its split records: CreateSplitPerformance
 * gets or adds records in it, while the update path only reads it. UpdateGameData stamps the game
 * type on the game data. For the away and then the home team, it builds a new split record per
 * player and per team and passes each one to the performer's SetSplitPerformance. GameType decides
 * which splits take in the current game's figures.
 */
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    public abstract class HistoricalDataService : IHistoricalDataService
    {
        /// <summary>
        /// Keyed by performer Id. Each list holds at most one record per split type as long as it
        /// is filled only through CreateSplitPerformance.
        /// </summary>
        protected Dictionary<string, List<SplitPerformance>> SplitPerformanceCache { get; } = new Dictionary<string, List<SplitPerformance>>();

        /// <summary>
        /// Defaults to regular season. UpdateSplitPerformance checks it to decide whether a split
        /// includes the current game.
        /// </summary>
        protected GameType GameType { get; set; } = GameType.RegularSeason;

        public abstract void Refresh(ScheduledGame scheduledGame);

        public virtual void UpdateGameData(GameData gameData)
        {
            gameData.GameType = GameType;
            // The away team is processed before the home team; each call sets split records on
            // that team's players and then on the team itself.
            UpdateTeamData(gameData, gameData.AwayTeam);
            UpdateTeamData(gameData, gameData.HomeTeam);
        }

        protected virtual void UpdateTeamData(GameData gameData, Team team)
        {
            // Each player goes through the player splits in this order. The team itself gets only
            // ThisSeason, WithRisp and WithRispTwoOuts.
            foreach (var player in team.Players)
            {
                UpdateSplitPerformance(player, SplitType.ThisSeason);
                UpdateSplitPerformance(player, SplitType.Postseason);
                UpdateSplitPerformance(player, SplitType.LastSeason);
                UpdateSplitPerformance(player, SplitType.Postseason);
                UpdateSplitPerformance(player, SplitType.Series);
                UpdateSplitPerformance(player, SplitType.VersusOpponent);
                UpdateSplitPerformance(player, SplitType.VersusLeftHandPitchers);
                UpdateSplitPerformance(player, SplitType.VersusRightHandPitchers);
                UpdateSplitPerformance(player, SplitType.WithRisp);
                UpdateSplitPerformance(player, SplitType.WithRispTwoOuts);
            }
            UpdateSplitPerformance(team, SplitType.ThisSeason);
            UpdateSplitPerformance(team, SplitType.WithRisp);
            UpdateSplitPerformance(team, SplitType.WithRispTwoOuts);
        }

        /// <summary>
        /// Returns the cached record for entityId and splitType, creating and storing an empty
        /// record of that type when none exists. Repeated calls with the same arguments therefore
        /// return the same object.
        /// </summary>
        protected SplitPerformance CreateSplitPerformance(string entityId, SplitType splitType)
        {
            // The first request for an id creates that id's list in the cache.
            if (!SplitPerformanceCache.TryGetValue(entityId, out var splitPerformances))
            {
                splitPerformances = new List<SplitPerformance>();
                SplitPerformanceCache[entityId] = splitPerformances;
            }
            var splitPerformance = splitPerformances.FirstOrDefault(x => x.SplitType == splitType);
            if (splitPerformance == null)
            {
                splitPerformance = new SplitPerformance {SplitType = splitType};
                splitPerformances.Add(splitPerformance);
            }
            return splitPerformance;
        }

        /// <summary>
        /// Builds the record handed to the performer. The base is the cached record for this
        /// performer and split type, or a fresh empty record if none is cached; a fresh record is
        /// not stored in the cache.
        /// </summary>
        private void UpdateSplitPerformance(ISplitPerformer performer, SplitType splitType)
        {
            SplitPerformance splitPerformance = null;
            if (SplitPerformanceCache.TryGetValue(performer.Id, out var splitPerformances))
            {
                splitPerformance = splitPerformances.FirstOrDefault(x => x.SplitType == splitType);
            }
            if (splitPerformance == null)
            {
                splitPerformance = new SplitPerformance {SplitType = splitType};
            }
            // gamePerformance starts as the performer's whole-game figures; the pitcher-hand and
            // WithRisp splits replace it with their own situational figures.
            var isValidSplit = false;
            var gamePerformance = performer.GamePerformance;
            var player = performer as Player;
            // Example: in a postseason game, Postseason is valid and includes the game, while
            // ThisSeason, VersusOpponent and the other regular-season-only splits get records
            // built from the base alone. Series is valid in both regular season and postseason.
            // Split types not listed here, such as LastSeason, stay invalid.
            switch (splitType)
            {
                case SplitType.ThisSeason:
                    isValidSplit = GameType == GameType.RegularSeason;
                    break;
                case SplitType.Postseason:
                    isValidSplit = GameType == GameType.Postseason;
                    break;
                case SplitType.Series:
                    isValidSplit = (GameType == GameType.RegularSeason) || (GameType == GameType.Postseason);
                    break;
                case SplitType.VersusOpponent:
                    isValidSplit = GameType == GameType.RegularSeason;
                    break;
                case SplitType.VersusLeftHandPitchers:
                    // Performers that are not a Player get an invalid split, and the
                    // null-conditional access sets gamePerformance to null.
                    isValidSplit = (GameType == GameType.RegularSeason) && (player != null);
                    gamePerformance = player?.GameVsLhpPerformance;
                    break;
                case SplitType.VersusRightHandPitchers:
                    isValidSplit = (GameType == GameType.RegularSeason) && (player != null);
                    gamePerformance = player?.GameVsRhpPerformance;
                    break;
                case SplitType.WithRisp:
                    isValidSplit = GameType == GameType.RegularSeason;
                    gamePerformance = performer.GameRispPerformance;
                    break;
                case SplitType.WithRispTwoOuts:
                    isValidSplit = GameType == GameType.RegularSeason;
                    gamePerformance = performer.GameRispTwoOutsPerformance;
                    break;
            }
            // Both branches build a new record instead of changing the cached one. A valid split
            // passes the game figures to the two-argument constructor, and an invalid split is
            // built from the base record alone.
            var newSplitPerformance = (isValidSplit) ? new SplitPerformance(splitPerformance, gamePerformance) : new SplitPerformance(splitPerformance);
            performer.SetSplitPerformance(newSplitPerformance);
        }
    }
}
