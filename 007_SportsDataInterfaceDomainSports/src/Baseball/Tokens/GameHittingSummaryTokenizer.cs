/*
 * Renders at-bat summaries for one hitting record in several forms, all built by
 * BaseballHittingSummaryHelper. The "positive" and "full" tokens differ from "all" only in the two
 * flags passed to GetFullAtBatSummary. The "flex" array takes a numeric limit from the token name
 * itself.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
    public class GameHittingSummaryTokenizer : BaseTokenizer
    {
        public GameHittingSummaryTokenizer(HittingPerformance hitting)
        {
            Hitting = hitting;
        }

        public HittingPerformance Hitting { get; }

        [TokenValue("all")]
        public string Summary => BaseballHittingSummaryHelper.GetFullAtBatSummary(Hitting);

        [TokenValue("positive")]
        public string SummaryPositive => BaseballHittingSummaryHelper.GetFullAtBatSummary(Hitting, true, false);

        [TokenValue("full")]
        public string SummaryFull => BaseballHittingSummaryHelper.GetFullAtBatSummary(Hitting, false, true);

        /// <summary>
        /// The pattern accepts "flex" with an optional one- or two-digit suffix. For example,
        /// "flex20" yields a limit of 20. A bare "flex" leaves the group empty, TryParse fails, and
        /// the limit falls back to 32.
        /// </summary>
        [TokenArray("flex", @"^flex(?'limit'\d{1,2})?$", TokenType.Regex)]
        public string GetSummaryFlexArray(System.Text.RegularExpressions.Match match)
        {
            if (!int.TryParse(match.Groups["limit"].Value, out int flexLimit))
            {
                flexLimit = 32;
            }

            return BaseballHittingSummaryHelper.GetFlexAtBatSummary(Hitting, flexLimit);
        }

        /// <summary>
        /// Lists the element names offered for the "flex" array, and each one matches the pattern
        /// above.
        /// </summary>
        [TokenArrayElements("flex")]
        public IEnumerable<string> GetSummaryFlexArrayElements()
        {
            yield return "flex10";
            yield return "flex20";
            yield return "flex30";
        }
    }
}
