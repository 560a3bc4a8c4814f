/*
 * Player filter sent under the batterPlayerIds key, with all value loading inherited from the
 * baseball player filter.
 */
using SportsDataInterface.Domain.ReportServices;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class MlbBatterFilter : MlbPlayerFilter
    {
        public MlbBatterFilter(ReportExecutionContext context, string rosterName) : base(context, rosterName)
        {
        }

        public override string Name => "Batter";
        public override string Key => "batterPlayerIds";
    }
}
