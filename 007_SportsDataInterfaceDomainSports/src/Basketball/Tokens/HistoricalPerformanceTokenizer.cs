/*
 * Exposes a historical record's per-game averages as named tokens for the TVGraphics token system.
 * Each property carries a TokenValue name and reads it through Lookup. Lookup is overridden to use
 * a HistoricalPerformanceFormatter, so this class's own per-game tokens and the total-style tokens
 * inherited from PerformanceTokenizer all resolve through that one formatter. The formatter falls
 * back to the base formatter for names it lacks.
 */
using SportsDataInterface.Domain.Sports.Basketball.Configuration;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class HistoricalPerformanceTokenizer : PerformanceTokenizer
    {
        /// <summary>
        /// Built in the constructor from the same record as the base class, after the base
        /// constructor has run. Lookup depends on it being set.
        /// </summary>
        private HistoricalPerformanceFormatter _formatter;

        public HistoricalPerformance HistoricalPerformance { get; }

        public HistoricalPerformanceTokenizer(HistoricalPerformance historicalPerformance) : base(historicalPerformance)
        {
            HistoricalPerformance = historicalPerformance;
            _formatter = new HistoricalPerformanceFormatter(HistoricalPerformance);
        }

        /// <summary>
        /// Replaces the inherited "teamrebounds" token with fixed text. It never reaches the
        /// formatter, so it does not depend on the record.
        /// </summary>
        public override string TeamRebounds => "N/A";

        /// <summary>
        /// Each getter formats on every read rather than caching, so its value reflects the
        /// record's state at the moment the token is resolved.
        /// </summary>
        [TokenValue("gamesplayed")]
        public string GamesPlayed => Lookup("gamesplayed");

        #region Individual stats
        [TokenValue("points.pg")]
        public string PointsPerGame => Lookup("points.pg");
        [TokenValue("assists.pg")]
        public string AssistsPerGame => Lookup("assists.pg");
        [TokenValue("blocks.pg")]
        public string BlocksPerGame => Lookup("blocks.pg");
        [TokenValue("personalfouls.pg")]
        public string PersonalFoulsPerGame => Lookup("personalfouls.pg");
        [TokenValue("flagrantfouls.pg")]
        public string FlagrantFoulsPerGame => Lookup("flagrantfouls.pg");
        [TokenValue("technicalfouls.pg")]
        public string TechnicalFoulsPerGame => Lookup("technicalfouls.pg");
        [TokenValue("offensivefouls.pg")]
        public string OffensiveFoulsPerGame => Lookup("offensivefouls.pg");
        [TokenValue("foulsdrawn.pg")]
        public string FoulsDrawnPerGame => Lookup("foulsdrawn.pg");
        [TokenValue("rebounds.pg")]
        public string ReboundsPerGame => Lookup("rebounds.pg");
        [TokenValue("steals.pg")]
        public string StealsPerGame => Lookup("steals.pg");
        [TokenValue("turnovers.pg")]
        public string TurnoversPerGame => Lookup("turnovers.pg");

        [TokenValue("fgm.pg")]
        public string FieldGoalsMadePerGame => Lookup("fgm.pg");
        [TokenValue("fga.pg")]
        public string FieldGoalsAttemptedPerGame => Lookup("fga.pg");
        [TokenValue("3pm.pg")]
        public string ThreePointsMadePerGame => Lookup("3pm.pg");
        [TokenValue("3pa.pg")]
        public string ThreePointsAttemptedPerGame => Lookup("3pa.pg");
        [TokenValue("ftm.pg")]
        public string FreeThrowsMadePerGame => Lookup("ftm.pg");
        [TokenValue("fta.pg")]
        public string FreeThrowsAttemptedPerGame => Lookup("fta.pg");
        [TokenValue("2pm.pg")]
        public string TwoPointsMadePerGame => Lookup("2pm.pg");
        [TokenValue("2pa.pg")]
        public string TwoPointsAttemptedPerGame => Lookup("2pa.pg");
        [TokenValue("minutes.pg")]
        public string MinutesPerGame => Lookup("minutes.pg");

        [TokenValue("offensiverebounds.pg")]
        public string OffensiveReboundsPerGame => Lookup("offensiverebounds.pg");
        [TokenValue("defensiverebounds.pg")]
        public string DefensiveReboundsPerGame => Lookup("defensiverebounds.pg");
        [TokenValue("pointsoffturnovers.pg")]
        public string PointsOffTurnoversPerGame => Lookup("pointsoffturnovers.pg");
        [TokenValue("fastbreakpoints.pg")]
        public string FastBreakPointsPerGame => Lookup("fastbreakpoints.pg");
        [TokenValue("secondchancepoints.pg")]
        public string SecondChancePointsPerGame => Lookup("secondchancepoints.pg");
        [TokenValue("pointsinpaint.pg")]
        public string PointsInPaintPerGame => Lookup("pointsinpaint.pg");
        #endregion

        /// <summary>
        /// Sends every name, including those used by inherited properties, to the historical
        /// formatter. Per-game keys are handled there, and all other names fall through to
        /// PerformanceFormatter.
        /// </summary>
        public override string Lookup(string name) => _formatter.Lookup(name);
    }
}
