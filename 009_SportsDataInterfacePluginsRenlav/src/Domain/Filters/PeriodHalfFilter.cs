/*
 * An include-only choice between the two halves and overtime.
 */
using SportsDataInterface.Domain.ReportServices;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class PeriodHalfFilter : Filter
    {
        public PeriodHalfFilter(ReportExecutionContext context)
        {
            AddValue(0, "1st Half", "1st Half", false);
            AddValue(1, "2nd Half", "2nd Half", false);
            // Overtime sends "OT", while the halves send their label text unchanged.
            AddValue(2, "Overtime", "OT", false);
        }

        public override bool SupportsExcludes => false;
        public override bool SupportsRange => false;

        public override string Name => "Half";
        public override string Key => "half";
    }
}
