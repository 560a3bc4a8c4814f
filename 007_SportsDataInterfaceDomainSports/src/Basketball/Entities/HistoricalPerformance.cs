/*
 * Holds a performer's averaged basketball stats over many games, on top of the raw totals it
 * inherits from Performance. The default constructor gives all zeros, and the copy constructor
 * duplicates both the totals and the averages. The merging constructor folds one game into an
 * earlier HistoricalPerformance. Its base totals become the sum of both inputs, while each
 * per-game figure is recomputed by the two CalculatePerGame overloads from the earlier totals, the
 * game's totals only when that game is final, and the new GamesPlayed. The per-game values have
 * private setters, so constructors are the only place they are set.
 */
using System;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public class HistoricalPerformance : Performance
    {
        /// <summary>
        /// Whether the game folded in by the merging constructor counts as complete.
        /// CalculatePerGame reads it to decide whether that game's totals join the average, and the
        /// copy constructor carries it over.
        /// </summary>
        private bool _isFinal = false;

        public string PerformerId { get; set; } = string.Empty;

        /// <summary>
        /// Settable from outside, unlike the averages, and changing it later does not recompute
        /// them.
        /// </summary>
        public int GamesPlayed { get; set; } = 0;

        public double PointsPerGame { get; private set; } = 0;

        public double AssistsPerGame { get; private set; } = 0;

        public double BlocksPerGame { get; private set; } = 0;

        public double PersonalFoulsPerGame { get; private set; } = 0;

        public double FlagrantFoulsPerGame { get; private set; } = 0;

        public double TechnicalFoulsPerGame { get; private set; } = 0;

        public double OffensiveFoulsPerGame { get; private set; } = 0;

        public double FoulsDrawnPerGame { get; private set; } = 0;

        public double ReboundsPerGame { get; private set; } = 0;

        public double StealsPerGame { get; private set; } = 0;

        public double TurnoversPerGame { get; private set; } = 0;

        public double FieldGoalsMadePerGame { get; private set; } = 0;

        public double FieldGoalsAttemptedPerGame { get; private set; } = 0;

        public double ThreePointsMadePerGame { get; private set; } = 0;

        public double ThreePointsAttemptedPerGame { get; private set; } = 0;

        public double FreeThrowsMadePerGame { get; private set; } = 0;

        public double FreeThrowsAttemptedPerGame { get; private set; } = 0;

        public TimeSpan MinutesPerGame { get; private set; } = TimeSpan.Zero;

        public double OffensiveReboundsPerGame { get; private set; } = 0;

        public double DefensiveReboundsPerGame { get; private set; } = 0;

        public double PointsOffTurnoversPerGame { get; private set; } = 0;

        public double FastBreakPointsPerGame { get; private set; } = 0;

        public double SecondChancePointsPerGame { get; private set; } = 0;

        public double PointsInPaintPerGame { get; private set; } = 0;

        /// <summary>
        /// Derived rather than stored, so it follows the two stored averages; for example 7.5 field
        /// goals and 2.5 threes per game give 5.0.
        /// </summary>
        public double TwoPointsMadePerGame => FieldGoalsMadePerGame - ThreePointsMadePerGame;

        public double TwoPointsAttemptedPerGame => FieldGoalsAttemptedPerGame - ThreePointsAttemptedPerGame;

        public HistoricalPerformance()
            : base()
        {
        }

        /// <summary>
        /// Copies the inherited totals through the base copy constructor, then each average, the
        /// final flag and PerformerId, so the copy matches the source field for field.
        /// </summary>
        public HistoricalPerformance(HistoricalPerformance clone)
            : base(clone)
        {
            _isFinal = clone._isFinal;
            PerformerId = clone.PerformerId;
            GamesPlayed = clone.GamesPlayed;
            PointsPerGame = clone.PointsPerGame;
            AssistsPerGame = clone.AssistsPerGame;
            BlocksPerGame = clone.BlocksPerGame;
            PersonalFoulsPerGame = clone.PersonalFoulsPerGame;
            FlagrantFoulsPerGame = clone.FlagrantFoulsPerGame;
            TechnicalFoulsPerGame = clone.TechnicalFoulsPerGame;
            OffensiveFoulsPerGame = clone.OffensiveFoulsPerGame;
            FoulsDrawnPerGame = clone.FoulsDrawnPerGame;
            ReboundsPerGame = clone.ReboundsPerGame;
            StealsPerGame = clone.StealsPerGame;
            TurnoversPerGame = clone.TurnoversPerGame;
            FieldGoalsMadePerGame = clone.FieldGoalsMadePerGame;
            FieldGoalsAttemptedPerGame = clone.FieldGoalsAttemptedPerGame;
            ThreePointsMadePerGame = clone.ThreePointsMadePerGame;
            ThreePointsAttemptedPerGame = clone.ThreePointsAttemptedPerGame;
            FreeThrowsMadePerGame = clone.FreeThrowsMadePerGame;
            FreeThrowsAttemptedPerGame = clone.FreeThrowsAttemptedPerGame;
            MinutesPerGame = clone.MinutesPerGame;
            OffensiveReboundsPerGame = clone.OffensiveReboundsPerGame;
            DefensiveReboundsPerGame = clone.DefensiveReboundsPerGame;
            PointsOffTurnoversPerGame = clone.PointsOffTurnoversPerGame;
            FastBreakPointsPerGame = clone.FastBreakPointsPerGame;
            SecondChancePointsPerGame = clone.SecondChancePointsPerGame;
            PointsInPaintPerGame = clone.PointsInPaintPerGame;
        }

        /// <summary>
        /// The base sum constructor adds the earlier and current totals in every case, so those
        /// totals include an unfinished game even though the averages below leave it out.
        /// PerformerId is taken from neither input and keeps its empty default.
        /// </summary>
        public HistoricalPerformance(HistoricalPerformance historical, Performance game, bool isFinal)
            : base(new[] { historical, game })
        {
            // _isFinal and GamesPlayed must be set before any CalculatePerGame call, because both
            // overloads read them.
            _isFinal = isFinal;

            // A final game adds one to the count and an unfinished one does not, e.g. 10 earlier
            // games become 11 only when isFinal is true.
            GamesPlayed = historical.GamesPlayed + (isFinal ? 1 : 0);

            // Example: 10 earlier games with 200 points plus a final 30-point game give 230 / 11 ≈
            // 20.91; if the game is not final the result is 200 / 10 = 20.
            PointsPerGame = CalculatePerGame(historical.Points, game.Points);
            AssistsPerGame = CalculatePerGame(historical.Assists, game.Assists);
            BlocksPerGame = CalculatePerGame(historical.Blocks, game.Blocks);
            PersonalFoulsPerGame = CalculatePerGame(historical.PersonalFouls, game.PersonalFouls);
            FlagrantFoulsPerGame = CalculatePerGame(historical.FlagrantFouls, game.FlagrantFouls);
            TechnicalFoulsPerGame = CalculatePerGame(historical.TechnicalFouls, game.TechnicalFouls);
            OffensiveFoulsPerGame = CalculatePerGame(historical.OffensiveFouls, game.OffensiveFouls);
            FoulsDrawnPerGame = CalculatePerGame(historical.FoulsDrawn, game.FoulsDrawn);
            ReboundsPerGame = CalculatePerGame(historical.Rebounds, game.Rebounds);
            StealsPerGame = CalculatePerGame(historical.Steals, game.Steals);
            TurnoversPerGame = CalculatePerGame(historical.Turnovers, game.Turnovers);
            FieldGoalsMadePerGame = CalculatePerGame(historical.FieldGoalsMade, game.FieldGoalsMade);
            FieldGoalsAttemptedPerGame = CalculatePerGame(historical.FieldGoalsAttempted, game.FieldGoalsAttempted);
            ThreePointsMadePerGame = CalculatePerGame(historical.ThreePointsMade, game.ThreePointsMade);
            ThreePointsAttemptedPerGame = CalculatePerGame(historical.ThreePointsAttempted, game.ThreePointsAttempted);
            FreeThrowsMadePerGame = CalculatePerGame(historical.FreeThrowsMade, game.FreeThrowsMade);
            FreeThrowsAttemptedPerGame = CalculatePerGame(historical.FreeThrowsAttempted, game.FreeThrowsAttempted);
            MinutesPerGame = CalculatePerGame(historical.Minutes, game.Minutes);
            OffensiveReboundsPerGame = CalculatePerGame(historical.OffensiveRebounds, game.OffensiveRebounds);
            DefensiveReboundsPerGame = CalculatePerGame(historical.DefensiveRebounds, game.DefensiveRebounds);
            PointsOffTurnoversPerGame = CalculatePerGame(historical.PointsOffTurnovers, game.PointsOffTurnovers);
            FastBreakPointsPerGame = CalculatePerGame(historical.FastBreakPoints, game.FastBreakPoints);
            SecondChancePointsPerGame = CalculatePerGame(historical.SecondChancePoints, game.SecondChancePoints);
            PointsInPaintPerGame = CalculatePerGame(historical.PointsInPaint, game.PointsInPaint);
        }

        /// <summary>
        /// Averages a duration the same way as the int overload, dividing total seconds by
        /// GamesPlayed; 10 games totalling 5 hours give 30 minutes per game.
        /// </summary>
        private TimeSpan CalculatePerGame(TimeSpan historicalTotal, TimeSpan gameTotal)
        {
            // With no games there is nothing to divide by, so zero is returned instead of dividing
            // by zero.
            if (GamesPlayed == 0)
            {
                return TimeSpan.Zero;
            }
            return TimeSpan.FromSeconds((historicalTotal + (_isFinal ? gameTotal : TimeSpan.Zero)).TotalSeconds / GamesPlayed);
        }

        private double CalculatePerGame(int historicalTotal, int gameTotal)
        {
            if (GamesPlayed == 0)
            {
                return 0;
            }
            // The current game's count joins the total only when it is final, matching the games
            // counted in GamesPlayed.
            int total = historicalTotal + (_isFinal ? gameTotal : 0);
            // Both operands are cast to double so the average keeps its fraction instead of
            // truncating, e.g. 7 over 2 games gives 3.5.
            return ((double) total) / ((double) GamesPlayed);
        }
    }
}
