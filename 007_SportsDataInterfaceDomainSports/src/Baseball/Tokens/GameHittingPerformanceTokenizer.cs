/*
 * Adds per-game hitting tokens to the general hitting stats. "firstab" renders a summary of the
 * first at-bat, and "summary" opens a summary tokenizer over the same, possibly null, hitting
 * record.
 */
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
    public class GameHittingPerformanceTokenizer : HittingPerformanceTokenizer
    {
        public GameHittingPerformanceTokenizer(Performance performance) : base(performance)
        {
        }

        [TokenValue("firstab")]
        public string FirstAtBat => BaseballHittingSummaryHelper.GetFirstAtBatSummary(Performance?.Hitting);

        [TokenObject("summary")]
        public GameHittingSummaryTokenizer Summary => new GameHittingSummaryTokenizer(Performance?.Hitting);
    }
}
