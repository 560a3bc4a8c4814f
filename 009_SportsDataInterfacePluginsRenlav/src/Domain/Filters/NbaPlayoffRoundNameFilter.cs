/*
 * A fixed list of playoff rounds that can only be included. The label shown differs from the value
 * sent for the first two rounds.
 */
using SportsDataInterface.Domain.ReportServices;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class NbaPlayoffRoundNameFilter : Filter
    {
        public NbaPlayoffRoundNameFilter(ReportExecutionContext context)
        {
            // The second argument is the label and the third is the value, so this entry shows
            // "Conference Qtrs" but sends "Conference Quarterfinals".
            AddValue(0, "Conference Qtrs", "Conference Quarterfinals", false);
            AddValue(1, "Conference Semis", "Conference Semifinals", false);
            AddValue(2, "Conference Finals", "Conference Finals", false);
            AddValue(3, "NBA Finals", "NBA Finals", false);
        }

        public override bool SupportsExcludes => false;
        public override bool SupportsRange => false;

        public override string Name => "Playoff Round Name";
        public override string Key => "playoff_round_name";
    }
}
