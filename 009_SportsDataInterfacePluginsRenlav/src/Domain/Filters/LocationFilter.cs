/*
 * Filter on where a game was played, offering Away then Home. Only includes mode is supported,
 * with excludes and range turned off.
 */
using SportsDataInterface.Domain.ReportServices;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class LocationFilter : Filter
    {
        public LocationFilter(ReportExecutionContext context)
        {
            AddValue(0, "Away", "away");
            AddValue(1, "Home", "home");
        }

        public override bool SupportsExcludes => false;
        public override bool SupportsRange => false;

        public override string Name => "Location";
        public override string Key => "location";
    }
}
