/*
 * Builds one team's batting lineup for a game. API lineup entries are grouped by batting order
 * into slots, and each entry is matched to an already built domain player whose lineup fields are
 * set in place; the slot holding the game's current hitter is marked. A second pass uses the
 * team's Ap count and the current inning half to work out the three batting orders due up, and
 * flags those slots.
 */
using ApiWrapper.Entities.RenlavanApi.Mlb.Responses;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using System.Linq;
using Team = SportsDataInterface.Domain.Sports.Baseball.Entities.Team;

namespace SportsDataInterface.Plugins.RenlavanMlb.Infrastructure.Factories
{
    internal static class LineupFactory
    {
        public static Lineup Create(GameExtendedSummary gameExtendedSummary, ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities.Team apiTeam, Team team)
        {
            var lineup = new Lineup
            {
                Slots = []
            };

            // Without players or lineup data the slot list stays empty and the due-up pass is
            // skipped.
            if (apiTeam.Players == null || apiTeam.Lineup == null)
            {
                return lineup;
            }

            // Entries with a null or non-positive Order are dropped; the rest form one group per
            // batting order, in ascending order.
            var slots = apiTeam.Lineup
                .Where(x => x.Order > 0)
                .OrderBy(x => x.Order)
                .GroupBy(x => x.Order);

            var position = 1;
            foreach (var slot in slots)
            {
                var lineupSlot = new LineupSlot
                {
                    Order = slot.Key ?? 0,
                    Players = []
                };

                var entries = slot.OrderBy(x => x.Sequence);
                // The entry with the highest Sequence in an order spot is the one counted as
                // active; earlier ones are players it replaced.
                var activeSequence = slot.Max(x => x.Sequence);
                foreach (var entry in entries)
                {
                    // Entries with no domain player of the same SourceId are skipped and add no
                    // LineupPlayer.
                    var player = team.Players.FirstOrDefault(x => x.SourceId == entry.Id);

                    if (player == null)
                    {
                        continue;
                    }

                    var lineupPlayer = new LineupPlayer
                    {
                        LineupPosition = GetPosition(entry.Position ?? 0)
                    };

                    lineupPlayer.Player = player;
                    // The counter runs across all slots and entries, so a substitute gets the next
                    // number, not its slot's batting order.
                    lineupPlayer.Player.LineupOrder = position++;
                    lineupPlayer.Player.IsInBattingLineup = true;
                    lineupPlayer.Player.IsActiveInBattingLineup = entry.Sequence == activeSequence;
                    lineupPlayer.Player.Position = lineupPlayer.LineupPosition;

                    if (player.SourceId == gameExtendedSummary.Game.Outcome?.Hitter?.Id)
                    {
                        lineupPlayer.Player.IsCurrentlyHitting = true;
                        lineupSlot.IsCurrentlyHitting = true;
                    }

                    lineupSlot.Players.Add(lineupPlayer);
                }

                lineup.Slots.Add(lineupSlot);
            }

            //Due up calculations

            var isAwayPlayer = gameExtendedSummary.Game.Away.Id == apiTeam.Id;
            var ap = apiTeam.Statistics?.Hitting?.Overall.Ap ?? null;
            // A missing Ap gives index 0; otherwise the remainder is a zero-based batting order,
            // e.g. Ap 14 gives 5.
            var index = (ap % 9) ?? 0;

            var inning = gameExtendedSummary.Game.Outcome?.CurrentInningHalf.ToUpper() ?? "";
            // Only a hitter whose at-bat is not over moves the index, and only while this team is
            // batting: the away team in the top half, the home team in the bottom.
            if (!(gameExtendedSummary.Game.Outcome?.Hitter?.AbOver ?? true))
            {
                if (isAwayPlayer) // away team
                {
                    if (inning == "T")
                    {
                        index++;
                    }
                }
                else // home team
                {
                    if (inning == "B")
                    {
                        index++;
                    }
                }
            }
            // An increment from 8 wraps back to the first batting order.
            if (index > 8)
            {
                index = 0;
            }

            var dueUpIndices = new[] { -1, -1, -1 }.ToList();
            for (var i = 0; i < dueUpIndices.Count; i++)
            {
                var newIndex = index + i;
                if (newIndex > 8)
                {
                    newIndex = newIndex - 9;
                }
                // Stored values are one-based batting orders that wrap past nine; index 7 gives 8,
                // 9 and 1.
                dueUpIndices[i] = newIndex + 1;
            }

            foreach (var slot in lineup.Slots)
            {
                slot.IsDueUp = dueUpIndices.Contains(slot.Order);

                if (slot.IsDueUp)
                {
                    // DueUpIndex is the slot's place among the three due up, 0 for the next
                    // batter.
                    slot.DueUpIndex = dueUpIndices.IndexOf(slot.Order);
                }
                else
                {
                    slot.DueUpIndex = -1;
                }
            }

            return lineup;
        }

        /// <summary>
        /// Maps position codes 1 to 12 to their abbreviations; any other code, including 0 from a
        /// null position, gets the configured null placeholder.
        /// </summary>
        private static string GetPosition(int position) => position switch
        {
            1 => "P",
            2 => "C",
            3 => "1B",
            4 => "2B",
            5 => "3B",
            6 => "SS",
            7 => "LF",
            8 => "CF",
            9 => "RF",
            10 => "DH",
            11 => "PH",
            12 => "PR",
            _ => FormattingManager.Instance.NullValuePlaceholder,
        };
    }
}
