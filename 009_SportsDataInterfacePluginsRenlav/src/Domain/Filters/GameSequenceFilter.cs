/*
 * Filter that limits a report to a run of games, using GameSequenceDirection and GameSequenceCount
 * (last 10 games by default) instead of values or a range.
 */
using SportsDataInterface.Domain.ReportServices;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class GameSequenceFilter : Filter
    {
        public GameSequenceFilter(ReportExecutionContext context)
        {
            this.Type = FilterType.GameSequence;
        }

        public override string Name => "Game Sequence";
        public override string Key => "gameSequence";
        public override bool SupportsIncludes => false;
        public override bool SupportsExcludes => false;
        public override bool SupportsRange => false;
        public override bool SupportsGameSequence => true;
    }
}
