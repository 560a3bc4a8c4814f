/*
 * Splits one performer's statistics into scopes and renders named statistics of a single
 * performance as text. The scopes are the whole game, regulation, overtime, halves, the current
 * period and arbitrary period ranges, plus season, postseason and career totals when the performer
 * supplies them. The splits tokenizer slices the performer's per-period list using the game's
 * number of regulation periods and hands each slice to a PerformanceTokenizer.
 * PerformanceFormatter maps a statistic name to a string, hands made/attempted pairs, percentages
 * and the plain minutes value to BasketballFormattingManager, and passes unknown names to the base
 * formatter.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Tokens {
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using TVGraphics.Tokens;
    using Common.Tokens;
    using Configuration;
    using Entities;
    using Extensions;
    using SportsDataInterface.Domain.Tokens;

    public class PerformanceSplitsTokenizer : BaseTokenizer {
        public GameData GameData { get; }

        public IPerformer Performer { get; }
        public ISeasonPerformer SeasonPerformer { get; }
        public ICareerPerformer CareerPerformer { get; }
        public Performance GamePerformance { get; }
        public IEnumerable<Performance> Periods { get; }
        public int RegulationPeriods { get; }

        public PerformanceSplitsTokenizer(IPerformer performer, GameData gameData) {
            GameData = gameData;
            Performer = performer;
            // Either cast is null when the performer lacks that interface, and the season,
            // postseason and career tokens then resolve to null instead of an empty tokenizer.
            SeasonPerformer = performer as ISeasonPerformer;
            CareerPerformer = performer as ICareerPerformer;
            GamePerformance = performer.GamePerformance;
            Periods = performer.Periods;
            // The splits treat the first RegulationPeriods entries of Periods as regulation and
            // the rest as overtime, so Periods must be in period order.
            RegulationPeriods = gameData.NumberOfRegulationPeriods;
        }

        [TokenObject("season")]
        public HistoricalPerformanceTokenizer StatsInSeason() => SeasonPerformer != null ? new HistoricalPerformanceTokenizer(SeasonPerformer.SeasonPerformance) : null;

        [TokenObject("postseason")]
        public HistoricalPerformanceTokenizer StatsInPostseason() => SeasonPerformer != null ? new HistoricalPerformanceTokenizer(SeasonPerformer.PostseasonPerformance) : null;

        [TokenObject("career")]
        public HistoricalPerformanceTokenizer StatsInCareer() => CareerPerformer != null ? new HistoricalPerformanceTokenizer(CareerPerformer.CareerPerformance) : null;

        [TokenObject("game")]
        public PerformanceTokenizer StatsInGame() => new PerformanceTokenizer(GamePerformance);

        /// <summary>
        /// With four regulation periods and six entries in Periods, regulation takes entries 1 to 4
        /// and overtime takes the remaining two. With no overtime played, the overtime split is
        /// empty.
        /// </summary>
        [TokenObject("regulation")]
        public PerformanceTokenizer StatsInRegulation() => new PerformanceTokenizer(Periods.Take(RegulationPeriods));

        [TokenObject("overtime")]
        public PerformanceTokenizer StatsInOvertime() => new PerformanceTokenizer(Periods.Skip(RegulationPeriods));

        /// <summary>
        /// Periods per half is RegulationPeriods / 2 by integer division. Four quarters give two
        /// per half, so half1 is periods 1-2 and half2 is periods 3-4; two halves give one period
        /// each.
        /// </summary>
        [TokenObject("half1")]
        public PerformanceTokenizer StatsInHalf1() => new PerformanceTokenizer(GetHalfPerformance(Periods, 1, RegulationPeriods / 2));

        [TokenObject("half2")]
        public PerformanceTokenizer StatsInHalf2() => new PerformanceTokenizer(GetHalfPerformance(Periods, 2, RegulationPeriods / 2));

        [TokenObject("currentperiod")]
        public PerformanceTokenizer StatsInCurrentPeriod() {
            // PeriodNumber is 1-based; a value of zero or beyond the periods recorded so far
            // yields null rather than an empty performance.
            if (GameData.PeriodNumber < 1 || GameData.PeriodNumber > Periods.Count()) {
                return null;
            }

            return new PerformanceTokenizer(Periods.ElementAt(GameData.PeriodNumber - 1));
        }

        [TokenArray("period", "^period(?'index1'\\d+)(-(?'index2'\\d+))?$")]
        public PerformanceTokenizer StatsInPeriod(Match match) {
            // For period3 both indexes are 3; for period2-3 index1 is 2 and index2 is 3, so
            // Skip(1).Take(2) selects the second and third periods.
            var index1 = int.Parse(match.Groups["index1"].Value);
            var index2 = match.Groups["index2"].Success ? int.Parse(match.Groups["index2"].Value) : index1;

            // A reversed range such as period3-1 yields an empty performance instead of null, and
            // a range past the recorded periods is shortened by Skip and Take.
            if (index2 < index1) {
                return new PerformanceTokenizer(Enumerable.Empty<Performance>());
            }

            return new PerformanceTokenizer(Periods.Skip(index1 - 1).Take(index2 - index1 + 1));
        }

        [TokenArrayElements("period")]
        public IEnumerable<string> StatsInPeriodElements() {
            // The advertised names are a fixed list of four single periods and two ranges,
            // independent of how many periods the game has; other names still resolve through the
            // pattern.
            for (var i = 1; i <= 4; i++) {
                yield return $"period{i}";
            }

            yield return "period1-3";
            yield return "period2-3";
        }

        /// <summary>
        /// Only halves 1 and 2 are defined. The second half skips the first half's periods and
        /// takes the same count, so overtime entries are excluded from both.
        /// </summary>
        private IEnumerable<Performance> GetHalfPerformance(IEnumerable<Performance> periods, int halfNumber, int periodsPerHalf) {
            switch (halfNumber) {
                case 1:
                    //first half
                    return periods.Take(periodsPerHalf);
                case 2:
                    //second half
                    return periods.Skip(periodsPerHalf).Take(periodsPerHalf);
            }

            // Any other half number gives null; callers here pass only 1 or 2.
            return null;
        }
    }

    /// <summary>
    /// Turns a single Performance into display strings by statistic name. A null Performance leaves
    /// most simple counts null, while plusminus and the minutes.whole, minutes.next and
    /// minutes.rounded variants return a dash.
    /// </summary>
    public class PerformanceFormatter : BasePerformanceFormatter {
        public Performance Performance { get; }

        public PerformanceFormatter(Performance performance) {
            Performance = performance;
        }

        public override string Lookup(string name) {
            switch (name) {
                case "points":
                    return Performance?.Points.ToString();
                case "benchpoints":
                    return Performance?.BenchPoints.ToString();
                case "starterpoints":
                    return Performance?.StarterPoints.ToString();
                case "assists":
                    return Performance?.Assists.ToString();
                case "blocks":
                    return Performance?.Blocks.ToString();
                case "personalfouls":
                    return Performance?.PersonalFouls.ToString();
                case "technicalfouls":
                    return Performance?.TechnicalFouls.ToString();
                case "flagrantfouls":
                    return Performance?.FlagrantFouls.ToString();
                case "offensivefouls":
                    return Performance?.OffensiveFouls.ToString();
                case "foulsdrawn":
                    return Performance?.FoulsDrawn.ToString();
                case "rebounds":
                    return Performance?.Rebounds.ToString();
                case "teamrebounds":
                    return Performance?.TeamRebounds.ToString();
                case "offensiverebounds":
                    return Performance?.OffensiveRebounds.ToString();
                case "defensiverebounds":
                    return Performance?.DefensiveRebounds.ToString();
                case "steals":
                    return Performance?.Steals.ToString();
                case "turnovers":
                    return Performance?.Turnovers.ToString();
                case "2pm":
                    return Performance?.TwoPointsMade.ToString();
                case "2pa":
                    return Performance?.TwoPointsAttempted.ToString();
                case "2pma":
                    // Made/attempted and percentage strings are delegated to the shared
                    // BasketballFormattingManager with a stat key, so their layout and their
                    // handling of zero attempts are decided there.
                    return BasketballFormattingManager.Instance.FormatStatMadeAttempted("TwoPoints", Performance?.TwoPointsMade, Performance?.TwoPointsAttempted);
                case "2ppct":
                    return BasketballFormattingManager.Instance.FormatStatPercentage("TwoPoints", Performance?.TwoPointsMade, Performance?.TwoPointsAttempted);
                case "3pm":
                    return Performance?.ThreePointsMade.ToString();
                case "3pa":
                    return Performance?.ThreePointsAttempted.ToString();
                case "3pma":
                    return BasketballFormattingManager.Instance.FormatStatMadeAttempted("ThreePoints", Performance?.ThreePointsMade, Performance?.ThreePointsAttempted);
                case "3ppct":
                    return BasketballFormattingManager.Instance.FormatStatPercentage("ThreePoints", Performance?.ThreePointsMade, Performance?.ThreePointsAttempted);
                case "ftm":
                    return Performance?.FreeThrowsMade.ToString();
                case "fta":
                    return Performance?.FreeThrowsAttempted.ToString();
                case "ftma":
                    return BasketballFormattingManager.Instance.FormatStatMadeAttempted("FreeThrows", Performance?.FreeThrowsMade, Performance?.FreeThrowsAttempted);
                case "ftpct":
                    return BasketballFormattingManager.Instance.FormatStatPercentage("FreeThrows", Performance?.FreeThrowsMade, Performance?.FreeThrowsAttempted);
                case "fgm":
                    return Performance?.FieldGoalsMade.ToString();
                case "fga":
                    return Performance?.FieldGoalsAttempted.ToString();
                case "fgma":
                    return BasketballFormattingManager.Instance.FormatStatMadeAttempted("FieldGoals", Performance?.FieldGoalsMade, Performance?.FieldGoalsAttempted);
                case "fgpct":
                    return BasketballFormattingManager.Instance.FormatStatPercentage("FieldGoals", Performance?.FieldGoalsMade, Performance?.FieldGoalsAttempted);
                case "pointsinpaint":
                    return Performance?.PointsInPaint.ToString();
                case "pointsoffturnovers":
                    return Performance?.PointsOffTurnovers.ToString();
                case "fastbreakpoints":
                    return Performance?.FastBreakPoints.ToString();
                case "secondchancepoints":
                    return Performance?.SecondChancePoints.ToString();
                case "plus":
                    return Performance?.Plus.ToString();
                case "minus":
                    return Performance?.Minus.ToString();
                case "plusminus":
                    // Only positive values get an explicit sign: 5 gives +5, -3 gives -3 and 0
                    // gives 0.
                    return Performance == null ? "-" : $"{(Performance.PlusMinus > 0 ? "+" : "")}{Performance.PlusMinus}";
                case "minutes":
                    return BasketballFormattingManager.Instance.FormatMinutes(Performance?.Minutes);
                case "minutes.total":
                    return Performance?.Minutes.ToMinutes();
                case "minutes.whole":
                case "minutes.next":
                case "minutes.rounded":
                    if (Performance == null) {
                        return "-";
                    }

                    // For 12.5 minutes played, whole truncates to 12, next rounds up to 13 and
                    // rounded gives 13 because midpoints go away from zero. For 12.4 minutes they
                    // give 12, 13 and 12.
                    var totalMinutes = Performance.Minutes.TotalMinutes;

                    // The inner switch repeats the name test because the three labels share the
                    // null check and the TotalMinutes read; minutes.whole falls to the default
                    // branch.
                    switch (name) {
                        case "minutes.next":
                            return System.Math.Ceiling(totalMinutes).ToString();
                        case "minutes.rounded":
                            return System.Math.Round(totalMinutes, System.MidpointRounding.AwayFromZero).ToString();
                        default:
                            return System.Math.Truncate(totalMinutes).ToString();
                    }
            }

            // Names not matched above, including unknown ones, are resolved by the base formatter.
            return base.Lookup(name);
        }
    }
}
