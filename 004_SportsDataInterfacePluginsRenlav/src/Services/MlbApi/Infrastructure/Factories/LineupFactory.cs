/*
 * Builds a team's lineup from the game feed's box score. Batters are grouped into slots by their
 * batting order code, a pitcher slot with Order 0 is put in front, and the three slots due up are
 * flagged. The Player objects from team.Players are updated in place with order, lineup and
 * current-hitter flags, so the team sees these values too. Box score entries whose id matches no
 * team player are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.Responses;
using Team = SportsDataInterface.Domain.Sports.Baseball.Entities.Team;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.Infrastructure.Factories
{
    public static class LineupFactory
    {
        public static Lineup CreateLineup(GameFeed gameFeed, Team team)
        {
            var lineup = new Lineup { Slots = new List<LineupSlot>() };

            var boxscoreTeam = ApiHelpers.GetBoxscoreTeam(gameFeed, team.SourceId);
            var boxscoreBatters = new List<BoxscorePlayer>();

            if (boxscoreTeam != null)
            {
                foreach (var player in boxscoreTeam.Players)
                {
                    var boxscorePlayer = player.Value;
                    // Only entries whose batting order parses to a positive number count as
                    // batters; entries with a missing or non-numeric order are left out.
                    if (BattingOrder(boxscorePlayer.BattingOrder) > 0)
                    {
                        boxscoreBatters.Add(boxscorePlayer);
                    }
                }
            }

            // Sorted by the full code, then grouped by its hundreds digit: "100" and "101" both go
            // to slot 1 with "100" first, and "902" goes to slot 9.
            var batterSlots = boxscoreBatters.OrderBy(x => BattingOrder(x.BattingOrder)).GroupBy(x => BattingOrderSlot(x.BattingOrder));
            var batterIndex = 1;
            foreach (var batterSlot in batterSlots)
            {
                var lineupSlot = new LineupSlot { Order = batterSlot.Key, Players = new List<LineupPlayer>() };

                // The last player in the sorted group, which has the highest code in the slot, is
                // the one marked active in the batting lineup.
                var lastBatterInSlot = batterSlot.LastOrDefault();
                foreach (var batterPlayer in batterSlot)
                {
                    var player = team.Players.FirstOrDefault(x => x.SourceId == batterPlayer.Person.Id);
                    if (player == null) continue;

                    var lineupPlayer = new LineupPlayer
                    {
                        LineupPosition = batterPlayer.Position.Abbreviation,
                        Player = player
                    };

                    // LineupOrder runs 1, 2, 3 across all slots without gaps, because unmatched
                    // entries are skipped before the increment.
                    lineupPlayer.Player.LineupOrder = batterIndex++;
                    lineupPlayer.Player.IsInBattingLineup = true;
                    lineupPlayer.Player.IsActiveInBattingLineup = batterPlayer == lastBatterInSlot;
                    lineupPlayer.Player.Position = lineupPlayer.LineupPosition;

                    if (batterPlayer.Person.Id == gameFeed.LiveData?.Linescore?.Offense?.Batter?.Id)
                    {
                        lineupPlayer.Player.IsCurrentlyHitting = true;
                        lineupSlot.IsCurrentlyHitting = true;
                    }

                    lineupSlot.Players.Add(lineupPlayer);
                }

                lineup.Slots.Add(lineupSlot);
            }

            // Order 0 keeps the pitcher slot apart from the batting slots; it is inserted at index
            // 0 once the batting slots are built.
            var pitcherSlot = new LineupSlot { DueUpIndex = -1, IsDueUp = false, Order = 0, Players = new List<LineupPlayer>() };
            if (boxscoreTeam != null)
            {
                var pitcherIndex = 1;
                // Pitchers are numbered in box score order, and only the last one listed is marked
                // active.
                var lastPitcherId = boxscoreTeam.Pitchers.LastOrDefault();

                foreach (var pitcherId in boxscoreTeam.Pitchers)
                {
                    var pitcher = team.Players.FirstOrDefault(x => x.SourceId == pitcherId);
                    if (pitcher == null) continue;

                    var lineupPlayer = new LineupPlayer
                    {
                        Player = pitcher,
                    };

                    lineupPlayer.Player.PitchingOrder = pitcherIndex++;
                    lineupPlayer.Player.IsInBattingLineup = true;
                    lineupPlayer.Player.IsActiveInBattingLineup = (pitcherId == lastPitcherId);

                    lineupPlayer.LineupPosition = "P";
                    pitcherSlot.Players.Add(lineupPlayer);
                }
            }
            lineup.Slots.Insert(0, pitcherSlot);

            var battingOrder = ApiHelpers.GetBattingOrder(gameFeed, team.SourceId);
            var dueUpOffset = ApiHelpers.IsOffense(gameFeed, team.SourceId) ? 1 : 0;
            if (battingOrder.HasValue)
            {
                var dueUpSlots = new List<int> { -1, -1, -1 };

                for (int i = 0; i < dueUpSlots.Count; i++)
                {
                    // A team on offense starts its due-up list one slot after the batting order
                    // value; otherwise the list starts at that value. For example, a value of 8 on
                    // offense gives 9, 1, 2 (10 and 11 wrap by subtracting 9), and on defense it
                    // gives 8, 9, 1.
                    int dueUpSlot = battingOrder.Value + i + dueUpOffset;
                    if (dueUpSlot > 9)
                    {
                        dueUpSlot = dueUpSlot - 9;
                    }
                    dueUpSlots[i] = dueUpSlot;
                }

                foreach (var lineupSlot in lineup.Slots)
                {
                    // DueUpIndex is the slot's position among the three due-up numbers (0 to 2),
                    // or -1 when the slot is not due up; when the batting order is unknown, no
                    // slot is touched here.
                    lineupSlot.IsDueUp = dueUpSlots.Contains(lineupSlot.Order);
                    if (lineupSlot.IsDueUp)
                    {
                        lineupSlot.DueUpIndex = dueUpSlots.IndexOf(lineupSlot.Order);
                    }
                    else
                    {
                        lineupSlot.DueUpIndex = -1;
                    }
                }
            }

            return lineup;
        }

        /// <summary>
        /// A missing or non-numeric code becomes 0, which CreateLineup treats as having no batting
        /// order.
        /// </summary>
        private static int BattingOrder(string battingOrder)
        {
            if (int.TryParse(battingOrder, out var result))
                return result;
            return 0;
        }

        /// <summary>
        /// For example, "305" gives 3. Throws for codes that are not positive; CreateLineup only
        /// calls it on entries already filtered to positive codes.
        /// </summary>
        private static int BattingOrderSlot(string battingOrder)
        {
            var order = BattingOrder(battingOrder);
            if (order > 0)
            {
                return Convert.ToInt32(Math.Truncate((double)order / 100));
            }
            throw new InvalidOperationException($"{battingOrder} is not a valid batting order");
        }
    }
}
