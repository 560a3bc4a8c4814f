/*
 * Turns a season-style historical record into display strings for per-game tokens such as
 * "points.pg" or "minutes.pg". Each average is handed to the shared BasketballFormattingManager
 * together with a stat-category key, so the averages follow whatever rules that manager holds for
 * the category. Names this class does not know go to PerformanceFormatter. The base is built from
 * the same historical object, so total-style names like "points" still resolve against it.
 */
using SportsDataInterface.Domain.Sports.Basketball.Configuration;
using SportsDataInterface.Domain.Sports.Basketball.Entities;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class HistoricalPerformanceFormatter : PerformanceFormatter
    {
        public HistoricalPerformance HistoricalPerformance { get; }

        public HistoricalPerformanceFormatter(HistoricalPerformance historicalPerformance) : base(historicalPerformance)
        {
            HistoricalPerformance = historicalPerformance;
        }

        /// <summary>
        /// Matches the token name exactly and case-sensitively against the per-game keys. Each case
        /// reads one average from HistoricalPerformance and formats it under a category key. When
        /// HistoricalPerformance is null, the null-conditional passes null to FormatStatAverage
        /// rather than throwing here.
        /// </summary>
        public override string Lookup(string name)
        {
            switch (name)
            {
                case "gamesplayed":
                    // The null-conditional cuts off the whole chain, ToString included, so a null
                    // record gives a null string instead of "0".
                    return HistoricalPerformance?.GamesPlayed.ToString();
                case "points.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("Points", HistoricalPerformance?.PointsPerGame);
                case "assists.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("Assists", HistoricalPerformance?.AssistsPerGame);
                case "blocks.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("Blocks", HistoricalPerformance?.BlocksPerGame);
                case "personalfouls.pg":
                    // Personal, flagrant, technical, offensive and drawn fouls all share the
                    // "Fouls" key. Changing how that category is formatted changes all five tokens
                    // at once.
                    return BasketballFormattingManager.Instance.FormatStatAverage("Fouls", HistoricalPerformance?.PersonalFoulsPerGame);
                case "flagrantfouls.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("Fouls", HistoricalPerformance?.FlagrantFoulsPerGame);
                case "technicalfouls.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("Fouls", HistoricalPerformance?.TechnicalFoulsPerGame);
                case "offensivefouls.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("Fouls", HistoricalPerformance?.OffensiveFoulsPerGame);
                case "foulsdrawn.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("Fouls", HistoricalPerformance?.FoulsDrawnPerGame);
                case "rebounds.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("Rebounds", HistoricalPerformance?.ReboundsPerGame);
                case "steals.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("Steals", HistoricalPerformance?.StealsPerGame);
                case "turnovers.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("Turnovers", HistoricalPerformance?.TurnoversPerGame);

                case "fgm.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("FieldGoalsMade", HistoricalPerformance?.FieldGoalsMadePerGame);
                case "fga.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("FieldGoalsAttempted", HistoricalPerformance?.FieldGoalsAttemptedPerGame);
                case "3pm.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("ThreePointsMade", HistoricalPerformance?.ThreePointsMadePerGame);
                case "3pa.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("ThreePointsAttempted", HistoricalPerformance?.ThreePointsAttemptedPerGame);
                case "ftm.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("FreeThrowsMade", HistoricalPerformance?.FreeThrowsMadePerGame);
                case "fta.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("FreeThrowsAttempted", HistoricalPerformance?.FreeThrowsAttemptedPerGame);
                case "2pm.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("TwoPointsMade", HistoricalPerformance?.TwoPointsMadePerGame);
                case "2pa.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("TwoPointsAttempted", HistoricalPerformance?.TwoPointsAttemptedPerGame);
                case "minutes.pg":
                    // TotalMinutes turns the per-game time span into fractional minutes before
                    // formatting. For example, a span of 32 minutes 30 seconds becomes 32.5, which
                    // is then formatted under the "Minutes" key.
                    return BasketballFormattingManager.Instance.FormatStatAverage("Minutes", HistoricalPerformance?.MinutesPerGame.TotalMinutes);

                case "offensiverebounds.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("OffensiveRebounds", HistoricalPerformance?.OffensiveReboundsPerGame);
                case "defensiverebounds.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("DefensiveRebounds", HistoricalPerformance?.DefensiveReboundsPerGame);
                case "pointsoffturnovers.pg":
                    // The four scoring breakdowns below reuse the "Points" key, so they are
                    // formatted the same way as "points.pg".
                    return BasketballFormattingManager.Instance.FormatStatAverage("Points", HistoricalPerformance?.PointsOffTurnoversPerGame);
                case "fastbreakpoints.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("Points", HistoricalPerformance?.FastBreakPointsPerGame);
                case "secondchancepoints.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("Points", HistoricalPerformance?.SecondChancePointsPerGame);
                case "pointsinpaint.pg":
                    return BasketballFormattingManager.Instance.FormatStatAverage("Points", HistoricalPerformance?.PointsInPaintPerGame);

                default:
                    // Any name that is not a per-game key falls through to the single-game
                    // formatter, which reads the same record passed to the base constructor.
                    return base.Lookup(name);
            }
        }
    }
}
