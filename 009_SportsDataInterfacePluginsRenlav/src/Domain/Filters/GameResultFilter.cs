/*
 * Filter that selects games by result, offering Win then Loss. Only includes mode is supported,
 * with excludes and range turned off.
 */
using SportsDataInterface.Domain.ReportServices;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class GameResultFilter : Filter
    {
        public GameResultFilter(ReportExecutionContext context)
        {
            AddValue(0, "Win", "W");
            AddValue(1, "Loss", "L");
        }

        public override bool SupportsExcludes => false;
        public override bool SupportsRange => false;

        public override string Name => "Game Result";
        public override string Key => "gameResult";
    }
}
