/*
 * Newtonsoft.Json entity for a block of game statistics. Each JSON key is the property name with
 * an "s" prefix in camelCase, for example "sPoints" for Points. Counts are nullable ints and
 * ratings, ratios and percentages are nullable decimals. A key missing from the JSON leaves its
 * property null instead of zero. So {"sPoints": 12} gives Points = 12 and every other property
 * null. Minutes and MinutesCalculated are kept as strings exactly as received.
 */
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities
{
    /// <summary>
    /// No value here is computed from another; each property holds what the message sent.
    /// </summary>
    public class Statistics
    {
        [JsonProperty("sAssists")]
        public int? Assists { get; set; }

        /// <summary>
        /// A JSON decimal such as 1.5 deserializes directly. A JSON null or a missing key gives
        /// null, so callers must check HasValue before doing arithmetic.
        /// </summary>
        [JsonProperty("sAssistsTurnoverRatio")]
        public decimal? AssistsTurnoverRatio { get; set; }

        [JsonProperty("sBlocks")]
        public int? Blocks { get; set; }

        [JsonProperty("sBlocksReceived")]
        public int? BlocksReceived { get; set; }

        [JsonProperty("sDefensiveRating")]
        public decimal? DefensiveRating { get; set; }

        [JsonProperty("sEfficiency")]
        public decimal? Efficiency { get; set; }

        [JsonProperty("sEfficiencyGameScore")]
        public decimal? EfficiencyGameScore { get; set; }

        /// <summary>
        /// Each attempted, made and percentage triple (fast break, field goals, free throws, paint,
        /// second chance, threes, twos) comes from three separate keys. Nothing checks that made is
        /// at most attempted or that the percentage matches.
        /// </summary>
        [JsonProperty("sFastBreakPointsAttempted")]
        public int? FastBreakPointsAttempted { get; set; }

        [JsonProperty("sFastBreakPointsMade")]
        public int? FastBreakPointsMade { get; set; }

        [JsonProperty("sFastBreakPointsPercentage")]
        public decimal? FastBreakPointsPercentage { get; set; }

        [JsonProperty("sFieldGoalsAttempted")] 
        public int? FieldGoalsAttempted { get; set; }

        [JsonProperty("sFieldGoalsEffectivePercentage")]
        public decimal? FieldGoalsEffectivePercentage { get; set; }

        [JsonProperty("sFieldGoalsMade")]
        public int? FieldGoalsMade { get; set; }

        [JsonProperty("sFieldGoalsPercentage")]
        public decimal? FieldGoalsPercentage { get; set; }

        [JsonProperty("sFoulsOffensive")]
        public int? FoulsOffensive { get; set; }

        [JsonProperty("sFoulsDrawn")]
        public int? FoulsDrawn { get; set; }

        [JsonProperty("sFoulsPersonal")]
        public int? FoulsPersonal { get; set; }

        [JsonProperty("sFoulsTechnical")]
        public int? FoulsTechnical { get; set; }

        [JsonProperty("sFreeThrowsAttempted")]
        public int? FreeThrowsAttempted { get; set; }

        [JsonProperty("sFreeThrowsMade")]
        public int? FreeThrowsMade { get; set; }

        [JsonProperty("sFreeThrowsPercentage")]
        public decimal? FreeThrowsPercentage { get; set; }

        /// <summary>
        /// Minus and Plus are separate decimal keys from PlusMinusPoints; nothing here derives
        /// PlusMinusPoints from them.
        /// </summary>
        [JsonProperty("sMinus")]
        public decimal? Minus { get; set; }

        /// <summary>
        /// Strings, not numbers or TimeSpan, so any text the sender uses passes through unparsed.
        /// Converting to a duration is left to the caller.
        /// </summary>
        [JsonProperty("sMinutes")]
        public string Minutes { get; set; }

        [JsonProperty("sMinutesCalculated")]
        public string MinutesCalculated { get; set; }

        [JsonProperty("sOffensiveRating")]
        public decimal? OffensiveRating { get; set; }

        [JsonProperty("sPlus")]
        public decimal? Plus { get; set; }

        [JsonProperty("sPlusMinusPoints")]
        public decimal? PlusMinusPoints { get; set; }

        /// <summary>
        /// Points and the point-type breakdowns below come from separate keys, so their totals are
        /// not checked to match.
        /// </summary>
        [JsonProperty("sPoints")]
        public int? Points { get; set; }

        [JsonProperty("sPointsFastBreak")]
        public int? PointsFastBreak { get; set; }

        [JsonProperty("sPointsFromTurnovers")]
        public int? PointsFromTurnovers { get; set; }

        [JsonProperty("sPointsInThePaint")]
        public int? PointsInThePaint { get; set; }

        [JsonProperty("sPointsInThePaintAttempted")]
        public int? PointsInThePaintAttempted { get; set; }

        [JsonProperty("sPointsInThePaintMade")]
        public int? PointsInThePaintMade { get; set; }

        [JsonProperty("sPointsInThePaintPercentage")]
        public decimal? PointsInThePaintPercentage { get; set; }
        
        [JsonProperty("sPointsSecondChance")]
        public int? PointsSecondChance { get; set; }

        [JsonProperty("sReboundsDefensive")]
        public int? ReboundsDefensive { get; set; }

        [JsonProperty("sReboundsDefensivePercentage")]
        public decimal? ReboundsDefensivePercentage { get; set; }

        [JsonProperty("sReboundsOffensive")]
        public int? ReboundsOffensive { get; set; }

        [JsonProperty("sReboundsOffensivePercentage")]
        public decimal? ReboundsOffensivePercentage { get; set; }

        [JsonProperty("sReboundsPercentage")]
        public decimal? ReboundsPercentage { get; set; }

        [JsonProperty("sReboundsTotal")]
        public int? ReboundsTotal { get; set; }

        [JsonProperty("sSecondChancePointsAttempted")]
        public int? SecondChancePointsAttempted { get; set; }

        [JsonProperty("sSecondChancePointsMade")]
        public int? SecondChancePointsMade { get; set; }

        [JsonProperty("sSecondChancePointsPercentage")]
        public decimal? SecondChancePointsPercentage { get; set; }

        [JsonProperty("sSteals")]
        public int? Steals { get; set; }

        [JsonProperty("sStealsPercentage")]
        public decimal? StealsPercentage { get; set; }

        [JsonProperty("sThreePointersAttempted")]
        public int? ThreePointersAttempted { get; set; }

        [JsonProperty("sThreePointersMade")]
        public int? ThreePointersMade { get; set; }

        [JsonProperty("sThreePointersPercentage")]
        public decimal? ThreePointersPercentage { get; set; }

        /// <summary>
        /// Declared as a decimal rather than an int like the other attempt counts, so fractional
        /// values deserialize without error.
        /// </summary>
        [JsonProperty("sTrueShootingAttempts")]
        public decimal? TrueShootingAttempts { get; set; }

        [JsonProperty("sTrueShootingPercentage")]
        public decimal? TrueShootingPercentage { get; set; }

        /// <summary>
        /// A turnover count; TurnoversPercentage is a separate decimal key and is not computed from
        /// it.
        /// </summary>
        [JsonProperty("sTurnovers")]
        public int? Turnovers { get; set; }

        [JsonProperty("sTurnoversPercentage")]
        public decimal? TurnoversPercentage { get; set; }

        [JsonProperty("sTwoPointersAttempted")]
        public int? TwoPointersAttempted { get; set; }

        [JsonProperty("sTwoPointersMade")]
        public int? TwoPointersMade { get; set; }

        [JsonProperty("sTwoPointersPercentage")]
        public decimal? TwoPointersPercentage { get; set; }
    }
}
