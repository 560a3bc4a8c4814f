/*
 * A fixed list of season types that can only be included. Each label is paired with the short code
 * sent as its value; for example, Regular sends REG.
 */
using SportsDataInterface.Domain.ReportServices;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class NbaSeasonTypesFilter : Filter
    {
        public NbaSeasonTypesFilter(ReportExecutionContext context)
        {
            AddValue(0, "Regular", "REG", false);
            AddValue(1, "Postseason", "PST", false);
            AddValue(2, "Play-In Tournament", "PIT", false);
            AddValue(3, "NBA Cup Championship Game", "IST", false);
        }

        /// <summary>
        /// Excludes and ranges are turned off, which leaves only the inclusion of the chosen codes.
        /// </summary>
        public override bool SupportsExcludes => false;
        public override bool SupportsRange => false;

        public override string Name => "Season Types";
        public override string Key => "seasonTypes";
    }
}
