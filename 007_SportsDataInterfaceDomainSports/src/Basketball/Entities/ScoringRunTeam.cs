/*
 * Totals for one team over a given set of play-by-play events, such as a scoring run. Each
 * property enumerates the stored sequence again on every read, so a lazy source is re-run and
 * reflects its current contents.
 */
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Basketball.Extensions;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public class ScoringRunTeam
    {
        private IEnumerable<PlayByPlayEvent> _pbpEvents;

        public ScoringRunTeam(Team team, IEnumerable<PlayByPlayEvent> pbpEvents)
        {
            _pbpEvents = pbpEvents;

            Team = team;
        }

        public Team Team { get; }

        public int Points => _pbpEvents.Sum(x => x.PointsScored());

        public int FieldGoalsAttempted => _pbpEvents.Count(x => x.IsFieldGoal());

        public int FieldGoalsMade => _pbpEvents.Count(x => x.IsScoringEvent && x.IsFieldGoal());

        public int FreeThrowsAttempted => _pbpEvents.Count(x => x.IsFreeThrow());

        public int FreeThrowsMade => _pbpEvents.Count(x => x.IsScoringEvent && x.IsFreeThrow());
    }
}
