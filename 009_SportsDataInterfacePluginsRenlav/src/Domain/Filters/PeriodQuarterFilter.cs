/*
 * An include-only choice of quarter: the four regulation quarters are sent as the digits 1 to 4,
 * and the overtime periods as OT1 to OT4.
 */
using SportsDataInterface.Domain.ReportServices;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class PeriodQuarterFilter : Filter
    {
        public PeriodQuarterFilter(ReportExecutionContext context)
        {
            AddValue(0, "1st", "1", false);
            AddValue(1, "2nd", "2", false);
            AddValue(2, "3rd", "3", false);
            AddValue(3, "4th", "4", false);
            // Only four overtime periods are listed, so a later period has no entry to select.
            AddValue(4, "OT1", "OT1", false);
            AddValue(5, "OT2", "OT2", false);
            AddValue(6, "OT3", "OT3", false);
            AddValue(7, "OT4", "OT4", false);
        }

        public override bool SupportsExcludes => false;
        public override bool SupportsRange => false;

        public override string Name => "Quarter";
        public override string Key => "quarter";
    }
}
