/*
 * Represents a basketball player in one game, holding per-period Performance entries alongside
 * season, postseason and career HistoricalPerformance. UpdateGamePerformance assigns each period's
 * points to bench or starter totals and caches their sum in GamePerformance. GetPerformance then
 * returns that cache for the full range or a fresh sum for a narrower period range.
 */
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public class Player : IPlayer, IGameEntity, ICareerPerformer, ISeasonPerformer, IPerformer
    {
        /// <summary>
        /// A value assigned through the interface that is not a GameData is stored as null because
        /// of the as cast.
        /// </summary>
        IGameData IGameEntity.GameData { get => GameData; set => GameData = value as GameData; }

        public string SourceId { get; set; }

        public string SourceName { get; set; }

        public string Id { get; set; }

        public string NbaId { get; set; }

        public GameData GameData { get; set; } = null;

        public bool HasRosterMapping { get; set; } = false;

        public string RosterName { get; set; } = string.Empty;

        public string RosterId { get; set; } = string.Empty;

        public IPlayerMetadata Metadata { get; set; } = null;

        public List<Performance> Periods { get; set; }

        IEnumerable<Performance> IPerformer.Periods { get => Periods; }

        public Performance GamePerformance { get; private set; }

        /// <summary>
        /// Must run after Periods and Metadata are set, and again whenever they or IsStarter
        /// change, since GamePerformance is a snapshot. It rewrites BenchPoints and StarterPoints
        /// on each period object in place.
        /// </summary>
        public void UpdateGamePerformance()
        {
            foreach (var x in Periods)
            {
                x.BenchPoints = !IsStarter ? x.Points : 0;
                x.StarterPoints = IsStarter ? x.Points : 0;
            }

            GamePerformance = new Performance(Periods)
            {
                PlayerName = Metadata.FullName,
                PlayerJerseyNumber = Metadata.JerseyNumber
            };
        }

        public Performance GetPerformance(int minimumPeriod, int maximumPeriod)
        {
            // 1 to int.MaxValue means the whole game, so the cached total is returned; it is null
            // until UpdateGamePerformance has run.
            if (minimumPeriod == 1 && maximumPeriod == int.MaxValue)
            {
                return GamePerformance;
            }

            // Periods with no number are skipped and both bounds are inclusive, so 2 and 3 sum
            // periods 2 and 3 only.
            var range = Periods
                .Where(period => period.Period.HasValue)
                .Where(period => period.Period >= minimumPeriod)
                .Where(period => period.Period <= maximumPeriod);

            return new Performance(range);
        }

        public HistoricalPerformance SeasonPerformance { get; set; } = new HistoricalPerformance();

        public HistoricalPerformance PostseasonPerformance { get; set; } = new HistoricalPerformance();

        public HistoricalPerformance CareerPerformance { get; set; } = new HistoricalPerformance();

        public bool IsCurrentlyPlaying => IsOnCourt;

        /// <summary>
        /// GamePerformance is read only when the player is neither on court nor a starter, so
        /// UpdateGamePerformance must have run before this is read for such players.
        /// </summary>
        public bool HasPlayingTime => (IsOnCourt || IsStarter) || (GamePerformance.Minutes.TotalSeconds > 0);

        public bool IsStarter { get; set; } = false;

        public bool IsOnCourt { get; set; } = false;

        public string Position { get; set; } = string.Empty;

        public string PrimaryPosition { get; set; } = string.Empty;

        public IEnumerable<ShotInformation> Shots { get; set; }
    }
}
