/*
 * Filter on season type, offering Regular then Postseason, submitted as REG and PST. Only includes
 * mode is supported.
 */
using SportsDataInterface.Domain.ReportServices;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class MlbSeasonTypesFilter : Filter
    {
        public MlbSeasonTypesFilter(ReportExecutionContext context)
        {
            AddValue(0, "Regular", "REG");
            AddValue(1, "Postseason", "PST");
        }

        public override bool SupportsExcludes => false;
        public override bool SupportsRange => false;

        public override string Name => "Season Types";
        public override string Key => "seasonTypes";
    }
}
