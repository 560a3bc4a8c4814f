/*
 * Builds one scorecard per player from a play-by-play feed by walking innings, halves and events
 * in feed order. A position map, shared across the whole walk, records which player holds each
 * fielding position for each side. Lineup events update that map before the same event's at-bat is
 * handled, so fielder and error ids resolve against the lineup as it stands at that point.
 * Completed at-bats and runner placements append entries to a player's scorecard. Runner movements
 * then update the latest entry of each runner's scorecard.
 */
namespace SportsDataInterface.Plugins.RenlavanMlb.Infrastructure.Factories
{
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;
    using ApiWrapper.Entities.RenlavanApi.Mlb.Responses;
    using SportsDataInterface.Domain.Sports.Baseball.Entities;
    using System.Collections.Generic;
    using System.Linq;

    internal static class ScorecardFactory
    {
        internal static IEnumerable<Scorecard> Create(PlayByPlay playByPlay)
        {
            var scorecards = new List<Scorecard>();

            // A null feed returns an empty list rather than throwing; missing games, innings,
            // halves or events below are skipped through the null-conditional calls.
            if (playByPlay == null)
            {
                return scorecards;
            }

            var positionMap = new PositionMap();

            playByPlay.Game?.Innings?.ForEach(inning =>
            {
                // A missing inning number is recorded as inning 0 on the entries it produces.
                var inningNumber = inning.Number ?? 0;

                inning.Halfs?.ForEach(half =>
                {
                    half.Events?.ForEach(halfEvent =>
                    {
                        // Position stays 0 when there is no lineup, so such events never touch the
                        // position map.
                        var position = 0;
                        var teamId = halfEvent.Lineup?.TeamId ?? string.Empty;
                        var playerId = halfEvent.Lineup?.PlayerId ?? string.Empty;

                        if (halfEvent.Lineup != null)
                        {
                            position = halfEvent.Lineup.Position ?? 0;
                        }

                        if (position > 0)
                        {
                            // Keys separate the two sides: away position 6 becomes 106 and any
                            // other team's position 6 becomes 206.
                            var mapKeyBase = teamId == playByPlay.Game.AwayTeam ? 100 : 200;
                            var mapKey = mapKeyBase + position;
                            // A later lineup event for the same key replaces the earlier player,
                            // so substitutions overwrite the slot.
                            if (!positionMap.ContainsKey(mapKey))
                            {
                                positionMap.Add(mapKey, playerId);
                            }
                            else
                            {
                                positionMap[mapKey] = playerId;
                            }
                        }

                        // A placed runner gets its own RunnerPlaced entry, with start and end base
                        // both set to the base it was placed on.
                        if (halfEvent.Type == "runner_placed")
                        {
                            var runner = halfEvent.Runners?.FirstOrDefault();

                            if (runner != null)
                            {
                                var entry = CreateScorecardEntry(scorecards, ScorecardEntryType.RunnerPlaced, runner.Id, inningNumber);

                                entry.StartBase = runner.EndingBase ?? 0;
                                entry.EndBase = runner.EndingBase ?? 0;
                            }
                        }

                        // Position 12 in a lineup event adds a PinchRunner entry for that player.
                        if (position == 12)
                        {
                            CreateScorecardEntry(scorecards, ScorecardEntryType.PinchRunner, playerId, inningNumber);
                        }

                        halfEvent.AtBat?.Events?.ForEach(abEvent =>
                        {
                            // Only completed at-bats create a PlateAppearance entry. The runner
                            // loop further down runs for every at-bat event.
                            if (Helpers.IsCompletedAtBat(abEvent))
                            {
                                var rbi = Helpers.GetAtBatRbi(abEvent);
                                var atBatType = Helpers.GetAtBatType(abEvent);

                                var entry = CreateScorecardEntry(scorecards, ScorecardEntryType.PlateAppearance, abEvent.Hitter.Id, inningNumber);

                                entry.KSwinging = Helpers.IsStrikeSwinging(abEvent);
                                entry.KLooking = Helpers.IsStrikeLooking(abEvent);
                                entry.OutAtSecond = Helpers.IsOutAtSecond(abEvent);
                                entry.OutAtThird = Helpers.IsOutAtThird(abEvent);
                                entry.OutAtHome = Helpers.IsOutAtHome(abEvent);
                                entry.Rbi = rbi;
                                entry.Result = atBatType;

                                // The hitter's own out and any runner outs recorded on the same
                                // play are collected on the hitter's entry.
                                var hitterFielded = GetScorecardFieldedOut(abEvent.Fielders, positionMap);

                                if (hitterFielded != null)
                                {
                                    entry.FieldedOuts.Add(hitterFielded);
                                }

                                abEvent.Runners?.ForEach(runner =>
                                {
                                    var runnerFielded = GetScorecardFieldedOut(runner.Fielders, positionMap);

                                    if (runnerFielded != null)
                                    {
                                        entry.FieldedOuts.Add(runnerFielded);
                                    }
                                });

                                entry.FieldedOuts.Sort();

                                abEvent.Errors?.ForEach(error =>
                                {
                                    entry.ErrorPositions.Add(IdToPosition(error.Id, positionMap));
                                });

                                // Error fielders whose id is not in the position map resolve to 0
                                // and are dropped here.
                                entry.ErrorPositions.RemoveAll(x => x == 0);
                            }

                            // Runs after the hitter's entry is created, so a runner who is also
                            // the hitter updates that new plate appearance.
                            abEvent.Runners?.ForEach(runner =>
                            {
                                var entry = GetScorecardEntry(scorecards, runner.Id);

                                if (entry != null)
                                {
                                    SetRunnerProperties(runner, entry);
                                }
                            });
                        });
                    });
                });
            });

            return scorecards;
        }

        private static ScorecardEntry CreateScorecardEntry(List<Scorecard> scorecards, ScorecardEntryType type, string playerId, int inning)
        {
            // Finds or creates the player's scorecard. Index is the entry count before adding, so
            // each player's entries are numbered 0, 1, 2 in feed order.
            var scorecard = scorecards.Find(x => x.PlayerId == playerId);

            if (scorecard == null)
            {
                scorecard = new Scorecard { PlayerId = playerId };
                scorecards.Add(scorecard);
            }

            var entry = new ScorecardEntry { Type = type, Index = scorecard.Entries.Count, Inning = inning };

            scorecard.Entries.Add(entry);

            return entry;
        }

        /// <summary>
        /// Returns the player's most recent entry, or null when the player has no scorecard or no
        /// entries.
        /// </summary>
        private static ScorecardEntry GetScorecardEntry(List<Scorecard> scorecards, string playerId)
        {
            var scorecard = scorecards.Find(x => x.PlayerId == playerId);

            return scorecard?.Entries.LastOrDefault();
        }

        /// <summary>
        /// A fielded out exists only when a "putout" fielder is present; otherwise null is
        /// returned. Assists are added in ascending Sequence order, and OutNumber is the putout's
        /// sequence, or 0.
        /// </summary>
        private static ScorecardFieldedOut GetScorecardFieldedOut(List<Fielder> fielders, PositionMap positionMap)
        {
            if (fielders != null)
            {
                var putout = fielders.Find(x => x.Type == "putout");

                if (putout != null)
                {
                    var assists = fielders.Where(x => x.Type == "assist").OrderBy(x => x.Sequence);

                    var fielded = new ScorecardFieldedOut
                    {
                        OutNumber = putout.Sequence ?? 0,
                        OutPosition = IdToPosition(putout.Id, positionMap)
                    };

                    foreach (var assist in assists)
                    {
                        fielded.AssistPositions.Add(IdToPosition(assist.Id, positionMap));
                    }

                    return fielded;
                }
            }

            return null;
        }

        /// <summary>
        /// Reverses the key offset: key 206 gives 6 and key 106 gives 6. An id not found in the map
        /// gives 0.
        /// </summary>
        private static int IdToPosition(string id, PositionMap positionMap)
        {
            foreach (var kvp in positionMap)
            {
                if (kvp.Value == id)
                {
                    if (kvp.Key > 200)
                    {
                        return kvp.Key - 200;
                    }
                    else if (kvp.Key > 100)
                    {
                        return kvp.Key - 100;
                    }
                }
            }

            return 0;
        }

        private static void SetRunnerProperties(Runner runner, ScorecardEntry entry)
        {
            // Start base only moves down and end base only moves up, so an entry keeps the widest
            // span over all its runner events. Example: placed at 2 (start 2, end 2), then moved 2
            // to 3, gives end 3. A null base fails the comparison and leaves the value unchanged.
            if (runner.StartingBase < entry.StartBase)
            {
                entry.StartBase = runner.StartingBase ?? 0;
            }

            if (runner.EndingBase > entry.EndBase)
            {
                entry.EndBase = runner.EndingBase ?? 0;
            }

            // Unlike EndBase, this always takes the latest ending base.
            entry.ActualEndBase = runner.EndingBase ?? 0;

            // Base 4 is treated as reaching home and marks the entry as scored.
            if (runner.EndingBase == 4)
            {
                entry.Scored = true;
            }

            if (!string.IsNullOrEmpty(runner.OutcomeId))
            {
                // Each listed outcome code sets its flag; stolen-base codes add to a count, so
                // several steals on one entry accumulate. Unlisted codes change nothing.
                switch (runner.OutcomeId)
                {
                    case "PO":
                        entry.PickedOff = true;
                        break;
                    case "TO2":
                    case "TO3":
                    case "TO4":
                        entry.TaggedOut = true;
                        break;
                    case "FO1":
                    case "FO2":
                    case "FO3":
                    case "FO4":
                        entry.ForcedOut = true;
                        break;
                    case "POCS2":
                    case "POCS3":
                    case "POCS4":
                        entry.PickedOff = true;
                        entry.CaughtStealing = true;
                        break;
                    case "CS2":
                    case "CS3":
                    case "CS4":
                        entry.CaughtStealing = true;
                        break;
                    case "SB2":
                    case "SB2E3":
                    case "SB2E4":
                    case "SB2E4E":
                    case "SB3":
                    case "SB3E4":
                    case "SB3E4E":
                    case "SB4":
                        entry.StolenBases++;
                        break;
                }
            }
        }

        /// <summary>
        /// Key is 100 or 200 plus a fielding position, and the value is the player id.
        /// </summary>
        private class PositionMap: Dictionary<int, string>
        {
        }
    }
}
