/*
 * Holds one player's raw basketball box-score counts, either for a single period or summed over
 * several. The copy constructor duplicates every field, and the range constructor adds up the
 * counting stats of a sequence, which is how Player builds whole-game and period-range totals and
 * how HistoricalPerformance merges totals. Two-point figures and PlusMinus are computed from
 * stored counts rather than stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public class Performance
    {
        private const string nullString = "--";

        public Performance()
        {
        }

        /// <summary>
        /// A null source leaves every field at its default, so null is accepted here and yields an
        /// empty performance.
        /// </summary>
        public Performance(Performance clone)
        {
            if (clone == null)
                return;

            PlayerName = clone.PlayerName;
            PlayerJerseyNumber = clone.PlayerJerseyNumber;
            Period = clone.Period;
            RegulationPeriod = clone.RegulationPeriod;
            Points = clone.Points;
            BenchPoints = clone.BenchPoints;
            StarterPoints = clone.StarterPoints;
            Assists = clone.Assists;
            Blocks = clone.Blocks;
            PersonalFouls = clone.PersonalFouls;
            TechnicalFouls = clone.TechnicalFouls;
            FlagrantFouls = clone.FlagrantFouls;
            OffensiveFouls = clone.OffensiveFouls;
            FoulsDrawn = clone.FoulsDrawn;
            Rebounds = clone.Rebounds;
            TeamRebounds = clone.TeamRebounds;
            Steals = clone.Steals;
            Turnovers = clone.Turnovers;
            FieldGoalsMade = clone.FieldGoalsMade;
            FieldGoalsAttempted = clone.FieldGoalsAttempted;
            ThreePointsMade = clone.ThreePointsMade;
            ThreePointsAttempted = clone.ThreePointsAttempted;
            FreeThrowsMade = clone.FreeThrowsMade;
            FreeThrowsAttempted = clone.FreeThrowsAttempted;
            Minutes = clone.Minutes;
            OffensiveRebounds = clone.OffensiveRebounds;
            DefensiveRebounds = clone.DefensiveRebounds;
            PointsOffTurnovers = clone.PointsOffTurnovers;
            FastBreakPoints = clone.FastBreakPoints;
            SecondChancePoints = clone.SecondChancePoints;
            PointsInPaint = clone.PointsInPaint;
            Plus = clone.Plus;
            Minus = clone.Minus;
        }

        /// <summary>
        /// Sums each counting stat across the range, so an empty range gives all zeros; name,
        /// jersey, Period and RegulationPeriod are not set and stay null. The range is enumerated
        /// once per stat, so a deferred query such as the one Player.GetPerformance passes is
        /// re-run for each, and the int sums throw OverflowException on overflow as Enumerable.Sum
        /// does.
        /// </summary>
        public Performance(IEnumerable<Performance> range)
        {
            Points = range.Sum(x => x.Points);
            BenchPoints = range.Sum(x => x.BenchPoints);
            StarterPoints = range.Sum(x => x.StarterPoints);
            Assists = range.Sum(x => x.Assists);
            Blocks = range.Sum(x => x.Blocks);
            PersonalFouls = range.Sum(x => x.PersonalFouls);
            TechnicalFouls = range.Sum(x => x.TechnicalFouls);
            FlagrantFouls = range.Sum(x => x.FlagrantFouls);
            OffensiveFouls = range.Sum(x => x.OffensiveFouls);
            FoulsDrawn = range.Sum(x => x.FoulsDrawn);
            Rebounds = range.Sum(x => x.Rebounds);
            TeamRebounds = range.Sum(x => x.TeamRebounds);
            Steals = range.Sum(x => x.Steals);
            Turnovers = range.Sum(x => x.Turnovers);
            FieldGoalsMade = range.Sum(x => x.FieldGoalsMade);
            FieldGoalsAttempted = range.Sum(x => x.FieldGoalsAttempted);
            ThreePointsMade = range.Sum(x => x.ThreePointsMade);
            ThreePointsAttempted = range.Sum(x => x.ThreePointsAttempted);
            FreeThrowsMade = range.Sum(x => x.FreeThrowsMade);
            FreeThrowsAttempted = range.Sum(x => x.FreeThrowsAttempted);
            // TimeSpan has no Sum overload, so durations are added as seconds and converted back;
            // 12:00 and 10:30 give 22:30.
            Minutes = TimeSpan.FromSeconds(range.Sum(x => x.Minutes.TotalSeconds));
            OffensiveRebounds = range.Sum(x => x.OffensiveRebounds);
            DefensiveRebounds = range.Sum(x => x.DefensiveRebounds);
            PointsOffTurnovers = range.Sum(x => x.PointsOffTurnovers);
            FastBreakPoints = range.Sum(x => x.FastBreakPoints);
            SecondChancePoints = range.Sum(x => x.SecondChancePoints);
            PointsInPaint = range.Sum(x => x.PointsInPaint);
            Plus = range.Sum(x => x.Plus);
            Minus = range.Sum(x => x.Minus);
        }

        public string PlayerName { get; set; }

        public string PlayerJerseyNumber { get; set; }

        /// <summary>
        /// Null means the entry belongs to no period number; Player.GetPerformance leaves such
        /// entries out of period ranges.
        /// </summary>
        public int? Period { get; set; }

        public bool? RegulationPeriod { get; set; }

        public int Points { get; set; }

        /// <summary>
        /// BenchPoints and StarterPoints are filled by Player.UpdateGamePerformance, which puts
        /// each period's points into exactly one of the two.
        /// </summary>
        public int BenchPoints { get; set; }

        public int StarterPoints { get; set; }

        public int Assists { get; set; }

        public int Blocks { get; set; }

        public int PersonalFouls { get; set; }

        public int FlagrantFouls { get; set; }

        public int TechnicalFouls { get; set; }

        public int OffensiveFouls { get; set; }

        public int FoulsDrawn { get; set; }

        public int Rebounds { get; set; }

        public int Steals { get; set; }

        public int Turnovers { get; set; }

        public int FieldGoalsMade { get; set; }

        public int FieldGoalsAttempted { get; set; }

        public int ThreePointsMade { get; set; }

        public int ThreePointsAttempted { get; set; }

        public int FreeThrowsMade { get; set; }

        public int FreeThrowsAttempted { get; set; }

        /// <summary>
        /// For example 8 field goals made with 3 of them threes gives 5.
        /// </summary>
        public int TwoPointsMade => FieldGoalsMade - ThreePointsMade;

        public int TwoPointsAttempted => FieldGoalsAttempted - ThreePointsAttempted;

        public TimeSpan Minutes { get; set; }

        public int OffensiveRebounds { get; set; }

        public int DefensiveRebounds { get; set; }

        public int PointsOffTurnovers { get; set; }

        public int FastBreakPoints { get; set; }

        public int SecondChancePoints { get; set; }

        public int PointsInPaint { get; set; }

        public int Plus { get; set; }

        public int Minus { get; set; }

        /// <summary>
        /// Plus 20 and Minus 14 give 6; the result is negative when Minus is larger.
        /// </summary>
        public int PlusMinus => Plus - Minus;

        public int TeamRebounds { get; set; }
    }
}
