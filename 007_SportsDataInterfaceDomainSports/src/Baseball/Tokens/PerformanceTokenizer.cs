/*
 * Holds the Performance record for derived tokenizers, which read it with null-conditional access,
 * so a null performance still produces output.
 */
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
    public class PerformanceTokenizer : BaseTokenizer
    {
        public Performance Performance { get; }

        public PerformanceTokenizer(Performance performance)
        {
            Performance = performance;
        }
    }
}
