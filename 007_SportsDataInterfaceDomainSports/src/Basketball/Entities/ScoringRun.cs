/*
 * Finds the latest scoring run in a game's play-by-play. Each constructor uses one way of
 * collecting events, walking GameData.PlayByPlayEvents backwards from its end and keeping only
 * attempted shots that carry ShotInformation. The stored list therefore runs newest first, and its
 * last element, the run's start, feeds the base class's ClockBegin and Duration. Ahead and Behind
 * split the collected events between the two teams, with the team that scored more in the run as
 * Ahead.
 */
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Basketball.Extensions;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public class ScoringRun: PbpEventSpan
    {
        /// <summary>
        /// Collects back until one team has scored at least pointsThreshold points within the
        /// collected shots, then stops at the first basket by a different team.
        /// </summary>
        public ScoringRun(GameData gameData, int pointsThreshold)
            : base(gameData)
        {
            PbpEvents = GetPbpEvents(pointsThreshold);
        }

        /// <summary>
        /// Collects every shot back to and including the event with the given Id.
        /// </summary>
        public ScoringRun(GameData gameData, string pbpEventId)
            : base(gameData)
        {
            PbpEvents = GetPbpEvents(pbpEventId);
        }

        /// <summary>
        /// Collects the shots since the opposing team's last basket.
        /// </summary>
        public ScoringRun(GameData gameData)
            : base(gameData)
        {
            PbpEvents = GetPbpEvents();
        }

        public ScoringRunTeam Ahead => GetScoringRunTeam(0);

        public ScoringRunTeam Behind => GetScoringRunTeam(1);

        /// <summary>
        /// The first basket met going backwards fixes the running team. Misses by either team are
        /// kept, and the first basket by another team ends the run without being added. Example,
        /// newest first: A make, B miss, A make, B make keeps the first three.
        /// </summary>
        private List<PlayByPlayEvent> GetPbpEvents()
        {
            var pbpEvents = new List<PlayByPlayEvent>();

            if (GameData?.PlayByPlayEvents != null)
            {
                var list = GameData.PlayByPlayEvents.ToList();
                string scoringTeamSourceId = null;

                for (int index = list.Count - 1; index >= 0; --index)
                {
                    var pbpEvent = list[index];

                    if (!pbpEvent.IsAttemptedShot || pbpEvent.ShotInformation == null)
                    {
                        continue;
                    }

                    if (pbpEvent.IsScoringEvent)
                    {
                        // A basket whose team id is empty does not fix the team, so the next
                        // basket sets it instead.
                        if (string.IsNullOrEmpty(scoringTeamSourceId))
                        {
                            scoringTeamSourceId = pbpEvent.AttributionTeamSourceId;
                        }
                        else if (scoringTeamSourceId != pbpEvent.AttributionTeamSourceId)
                        {
                            break;
                        }
                    }

                    pbpEvents.Add(pbpEvent);
                }
            }

            return pbpEvents;
        }

        private List<PlayByPlayEvent> GetPbpEvents(string pbpEventId)
        {
            var pbpEvents = new List<PlayByPlayEvent>();

            // An empty id yields an empty run.
            if (!string.IsNullOrEmpty(pbpEventId) && GameData?.PlayByPlayEvents != null)
            {
                var list = GameData.PlayByPlayEvents.ToList();
                for (int index = list.Count - 1; index >= 0; --index)
                {
                    var pbpEvent = list[index];

                    if (!pbpEvent.IsAttemptedShot || pbpEvent.ShotInformation == null)
                    {
                        continue;
                    }

                    pbpEvents.Add(pbpEvent);

                    // The matching event is added before the loop ends, so it becomes the run's
                    // start; only shot events can match because others are skipped first, and if
                    // none matches every shot event ends up in the list.
                    if (pbpEvent.Id == pbpEventId)
                    {
                        break;
                    }
                }
            }

            return pbpEvents;
        }

        private List<PlayByPlayEvent> GetPbpEvents(int pointsThreshold)
        {
            var pbpEvents = new List<PlayByPlayEvent>();

            if (GameData?.PlayByPlayEvents != null)
            {
                var list = GameData.PlayByPlayEvents.ToList();
                // Running point totals per team source id over the collected shots.
                var dict = new Dictionary<string, int>();
                var hitThreshold = false;
                var scoringTeamSourceId = string.Empty;
                
                for (int index = list.Count - 1; index >= 0; --index)
                {
                    var pbpEvent = list[index];

                    if (!pbpEvent.IsAttemptedShot || pbpEvent.ShotInformation == null)
                    {
                        continue;
                    }

                    var teamSourceId = pbpEvent.AttributionTeamSourceId;

                    // Before the threshold is reached, baskets from both teams are collected;
                    // afterwards the first basket by a team other than the one that reached it
                    // ends the run without being added.
                    if (hitThreshold)
                    {
                        if (pbpEvent.IsScoringEvent && teamSourceId != scoringTeamSourceId)
                        {
                            break;
                        }
                    }

                    pbpEvents.Add(pbpEvent);

                    if (!dict.ContainsKey(teamSourceId))
                    {
                        dict.Add(teamSourceId, 0);
                    }
                    dict[teamSourceId] += pbpEvent.PointsScored();

                    // Example with threshold 8, newest first: A 3, A 2, B miss, A 3 brings A to 8,
                    // and a following B basket stops the run with four events. A threshold of zero
                    // or less is met by the first shot.
                    if (dict[teamSourceId] >= pointsThreshold)
                    {
                        hitThreshold = true;
                        scoringTeamSourceId = teamSourceId;
                    }
                }
            }

            return pbpEvents;
        }

        private Team[] GetTeams()
        {
            // Groups by source id and ranks by points in the run; GroupBy keeps first-seen order
            // and OrderByDescending is stable, so on a tie the team of the newest collected shot
            // comes first.
            var groups = PbpEvents.GroupBy(x => x.AttributionTeamSourceId)
                .OrderByDescending(g => g.Sum(p => p.PointsScored()));

            var team = groups.FirstOrDefault();
            // With no events, or when the top team is the away team, away comes first; any other
            // top key, including one matching neither team, puts home first.
            if (team == null || team.Key == GameData.AwayTeam.SourceId)
            {
                return new Team[] { GameData.AwayTeam, GameData.HomeTeam };
            }

            return new Team[] { GameData.HomeTeam, GameData.AwayTeam };
        }

        private ScoringRunTeam GetScoringRunTeam(int index)
        {
            var teams = GetTeams();
            var team = teams[index];
            // Events are matched on AttributionTeam against the GameData team objects, not on the
            // source id used for ranking, and GetTeams runs again on every read of Ahead or
            // Behind.
            var pbpEvents = PbpEvents.Where(x => x.AttributionTeam == team);
            return new ScoringRunTeam(team, pbpEvents);
        }
    }
}
