/*
 * Player filter sent under the pitcherPlayerIds key, with all value loading inherited from the
 * baseball player filter.
 */
using SportsDataInterface.Domain.ReportServices;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class MlbPitcherFilter : MlbPlayerFilter
    {
        public MlbPitcherFilter(ReportExecutionContext context, string rosterName) : base(context, rosterName)
        {
        }

        public override string Name => "Pitcher";
        public override string Key => "pitcherPlayerIds";
    }
}
