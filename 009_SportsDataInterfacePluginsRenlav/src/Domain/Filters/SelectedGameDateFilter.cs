/*
 * A filter with no values whose type is fixed to SelectedGameDate in the constructor; every other
 * mode is turned off, so selected game date is the only supported mode.
 */
using SportsDataInterface.Domain.ReportServices;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class SelectedGameDateFilter : Filter
    {
        public SelectedGameDateFilter(ReportExecutionContext context)
        {
            Type = FilterType.SelectedGameDate;
        }

        public override string Name => "Selected Game Date";
        public override string Key => "gameDates";
        public override bool SupportsIncludes => false;
        public override bool SupportsExcludes => false;
        public override bool SupportsRange => false;
        public override bool SupportsSelectedGameDate => true;
    }
}
