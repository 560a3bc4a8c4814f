/*
 * Derives lead statistics for a basketball game from play-by-play data. The constructor replays
 * only the scoring events, in enumeration order, through HandleAction, which compares each event's
 * running away and home scores. Results are kept in private counters behind read-only properties,
 * so every value is final once construction ends.
 */
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss
{
    class LeadTracker
    {
        public int Ties { get => _ties; }
        public int AwayLeadChanges { get => _awayLeadChanges; }
        public int AwayLargestLead { get => _awayLargestLead; }
        public int HomeLeadChanges { get => _homeLeadChanges; }
        public int HomeLargestLead { get => _homeLargestLead; }
        public int TotalLeadChanges { get => AwayLeadChanges + HomeLeadChanges; }

        private int _ties = 0;
        private int _awayLeadChanges = 0;
        private int _homeLeadChanges = 0;
        private int _awayLargestLead = 0;
        private int _homeLargestLead = 0;
        /// <summary>
        /// Stays None until the first scoring event that leaves one side ahead, and a tie never
        /// resets it.
        /// </summary>
        private Leader _lastLeader = Leader.None;

        private enum Leader { None, Away, Home }

        public LeadTracker(IEnumerable<PlayByPlayEvent> events)
        {
            var scoringEvents = events.Where(x => x.IsScoringEvent);
            foreach (var action in scoringEvents)
            {
                HandleAction(action);
            }
        }

        private void SetLargest(ref int largest, int diff)
        {
            if (diff > largest)
            {
                largest = diff;
            }
        }

        private void HandleAction(PlayByPlayEvent pbpEvent)
        {
            bool isAway = pbpEvent.AwayScore > pbpEvent.HomeScore;
            bool isHome = pbpEvent.HomeScore > pbpEvent.AwayScore;
            bool isTie = !isAway && !isHome;
            // This is the margin whichever side leads, and only the leading side's maximum is
            // compared with it; for example, away 10 to home 7 gives 3 toward the away largest
            // lead.
            int diff = Math.Abs(pbpEvent.AwayScore - pbpEvent.HomeScore);

            Leader newLeader = Leader.None;
            if (isAway)
            {
                newLeader = Leader.Away;
                SetLargest(ref _awayLargestLead, diff);
            }
            else if (isHome)
            {
                newLeader = Leader.Home;
                SetLargest(ref _homeLargestLead, diff);
            }

            if (isTie)
            {
                _ties++;
            }
            else if (newLeader != Leader.None && newLeader != _lastLeader)
            {
                // The first side to lead is recorded without counting a change. Because a tie
                // keeps _lastLeader, scores 2-0, 2-2, 2-4 count one home change, while 2-0, 2-2,
                // 4-2 count none.
                if (_lastLeader != Leader.None)
                {
                    switch (newLeader)
                    {
                        case Leader.Away: _awayLeadChanges++; break;
                        case Leader.Home: _homeLeadChanges++; break;
                    }
                }
                _lastLeader = newLeader;
            }
        }

        public override string ToString()
        {
            return $"Away={_awayLeadChanges} Home={_homeLeadChanges} Ties={_ties}";
        }
    }
}
