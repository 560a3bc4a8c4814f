/*
 * Publishes one basketball performance as TVGraphics tokens: totals, shooting
 * made/attempted/combined/percentage, scoring breakdowns, plus-minus and several minute variants.
 * Every property only names a key and calls Lookup. All formatting lives in the
 * PerformanceFormatter built in the constructor. The token string in each TokenValue attribute
 * must match a key the formatter recognizes. Subclasses can change the results by overriding
 * Lookup or the virtual TeamRebounds.
 */
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Common.Tokens;
using System.Collections.Generic;
using System.Linq;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class PerformanceTokenizer : BasePerformanceTokenizer
    {
        /// <summary>
        /// Holds the same Performance instance that the public property exposes, so both
        /// constructors keep the formatter and the property in agreement.
        /// </summary>
        private PerformanceFormatter _formatter;

        public Performance Performance { get; }

        public PerformanceTokenizer(Performance performance)
        {
            Performance = performance;
            _formatter = new PerformanceFormatter(performance);
        }

        /// <summary>
        /// Combines a sequence of performances, such as several periods, into one Performance
        /// through its range constructor. Both the property and the formatter then see only that
        /// combined object, not the individual elements.
        /// </summary>
        public PerformanceTokenizer(IEnumerable<Performance> range)
        {
            Performance = new Performance(range);
            _formatter = new PerformanceFormatter(Performance);
        }
        [TokenValue("points")]
        public string Points => Lookup("points");
        [TokenValue("benchpoints")]
        public string BenchPoints => Lookup("benchpoints");
        [TokenValue("starterpoints")]
        public string StarterPoints => Lookup("starterpoints");
        [TokenValue("assists")]
        public string Assists => Lookup("assists");
        [TokenValue("blocks")]
        public string Blocks => Lookup("blocks");
        [TokenValue("personalfouls")]
        public string PersonalFouls => Lookup("personalfouls");
        [TokenValue("technicalfouls")]
        public string TechnicalFouls => Lookup("technicalfouls");
        [TokenValue("flagrantfouls")]
        public string FlagrantFouls => Lookup("flagrantfouls");
        [TokenValue("offensivefouls")]
        public string OffensiveFouls => Lookup("offensivefouls");
        [TokenValue("foulsdrawn")]
        public string FoulsDrawn => Lookup("foulsdrawn");
        [TokenValue("rebounds")]
        public string Rebounds => Lookup("rebounds");
        /// <summary>
        /// The only virtual token here; HistoricalPerformanceTokenizer overrides it to return fixed
        /// text.
        /// </summary>
        [TokenValue("teamrebounds")]
        public virtual string TeamRebounds => Lookup("teamrebounds");
        [TokenValue("offensiverebounds")]
        public string OffensiveRebounds => Lookup("offensiverebounds");
        [TokenValue("defensiverebounds")]
        public string DefensiveRebounds => Lookup("defensiverebounds");
        [TokenValue("steals")]
        public string Steals => Lookup("steals");
        [TokenValue("turnovers")]
        public string Turnovers => Lookup("turnovers");

        #region Shooting
        // Two Points
        [TokenValue("2pm")]
        public string TwoPointsMade => Lookup("2pm");
        [TokenValue("2pa")]
        public string TwoPointsAttempted => Lookup("2pa");
        [TokenValue("2pma")]
        public string TwoPointsMadeAttempted => Lookup("2pma");
        [TokenValue("2ppct")]
        public string TwoPointsPercentage => Lookup("2ppct");

        // Three Points
        [TokenValue("3pm")]
        public string ThreePointsMade => Lookup("3pm");
        [TokenValue("3pa")]
        public string ThreePointsAttempted => Lookup("3pa");
        [TokenValue("3pma")]
        public string ThreePointsMadeAttempted => Lookup("3pma");
        [TokenValue("3ppct")]
        public string ThreePointsPercentage => Lookup("3ppct");

        // Free Throws
        [TokenValue("ftm")]
        public string FreeThrowsMade => Lookup("ftm");
        [TokenValue("fta")]
        public string FreeThrowsAttempted => Lookup("fta");
        [TokenValue("ftma")]
        public string FreeThrowsMadeAttempted => Lookup("ftma");
        [TokenValue("ftpct")]
        public string FreeThrowsPercentage => Lookup("ftpct");

        // Field Goals (3pm + 2pm)
        [TokenValue("fgm")]
        public string FieldGoalsMade => Lookup("fgm");
        [TokenValue("fga")]
        public string FieldGoalsAttempted => Lookup("fga");
        [TokenValue("fgma")]
        public string FieldGoalsMadeAttempted => Lookup("fgma");
        [TokenValue("fgpct")]
        public string FieldGoalsPercentage => Lookup("fgpct");
        #endregion

        [TokenValue("pointsinpaint")]
        public string PointsInPaint => Lookup("pointsinpaint");
        [TokenValue("pointsoffturnovers")]
        public string PointsOffTurnovers => Lookup("pointsoffturnovers");
        [TokenValue("fastbreakpoints")]
        public string FastBreakPoints => Lookup("fastbreakpoints");
        [TokenValue("secondchancepoints")]
        public string SecondChancePoints => Lookup("secondchancepoints");

        /// <summary>
        /// Plus, minus and their combination are three separate formatter keys. Each one is
        /// computed at read time from the same Performance.
        /// </summary>
        [TokenValue("plus")]
        public string Plus => Lookup("plus");
        [TokenValue("minus")]
        public string Minus => Lookup("minus");
        [TokenValue("plusminus")]
        public string PlusMinus => Lookup("plusminus");

        #region Minutes
        /// <summary>
        /// The five minute tokens differ only in the key they pass. Any rounding or display rule
        /// for them lives in the formatter, not here.
        /// </summary>
        [TokenValue("minutes")]
        public string Minutes => Lookup("minutes");
        [TokenValue("minutes.total")]
        public string MinutesTotal => Lookup("minutes.total");
        [TokenValue("minutes.whole")]
        public string MinutesWhole => Lookup("minutes.whole");
        [TokenValue("minutes.next")]
        public string MinutesNext => Lookup("minutes.next");
        [TokenValue("minutes.rounded")]
        public string MinutesRounded => Lookup("minutes.rounded");
        #endregion

        /// <summary>
        /// Virtual so that a derived tokenizer can redirect every property above, inherited ones
        /// included, to its own formatter.
        /// </summary>
        public override string Lookup(string name) => _formatter.Lookup(name);
    }
}
