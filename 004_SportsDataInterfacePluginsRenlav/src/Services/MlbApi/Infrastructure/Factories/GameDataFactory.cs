/*
 * Turns one MLB game feed into a GameData entity. CreateGameData first fills in defaults and both
 * teams, then runs helpers that overwrite the inning, count, status and runners. Other helpers
 * attach pitches, at-bats and split performances to the Player objects held by the two teams. All
 * of the helpers work on the same GameData instance and the same combined player list, so
 * SetInningAndCount must run before SetStatus, which reads what it writes. Feed ids are matched to
 * players by SourceId throughout, so an id with no matching player gives null rather than an
 * error.
 */
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.Responses;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.Infrastructure.Factories
{
    public static class GameDataFactory
    {
        /// <summary>
        /// The inning values, the regulation inning count and the Status set in the initializer are
        /// only defaults; SetInningAndCount and SetStatus replace them from the line score.
        /// </summary>
        public static GameData CreateGameData(GameFeed gameFeed)
        {
            var awayTeamId = gameFeed?.GameData?.Teams?.Away?.Id;
            var homeTeamId = gameFeed?.GameData?.Teams?.Home?.Id;

            var gameData = new GameData
            {
                Id = gameFeed.GamePk,
                GameType = GetGameType(gameFeed),
                ScheduledDateTime = DateTime.Parse(gameFeed.GameData?.Datetime?.DateTime),
                Status = gameFeed.GameData?.Status?.DetailedState,

                CurrentInning = 1,
                CurrentInningState = "Top",
                CurrentInningHalf = "T",

                NumberOfRegulationInnings = 9,
                
                IsFinal = ApiHelpers.IsGameFinal(gameFeed),
                IsInProgress = ApiHelpers.IsGameInProgress(gameFeed),

                AwayTeam = TeamFactory.CreateTeam(gameFeed, awayTeamId),
                HomeTeam = TeamFactory.CreateTeam(gameFeed, homeTeamId),

                Venue = GetVenue(gameFeed),

                Runners = new Runners()
            };

            var linescore = gameFeed.LiveData?.Linescore;
            var decisions = gameFeed.LiveData?.Decisions;

            // Joins both rosters into one list so any feed id (batter, pitcher, runner or
            // decision) resolves in a single lookup; Player is a reference type, so performances
            // added through this list also show on the teams.
            var allPlayers = gameData.AwayTeam.Players.Concat(gameData.HomeTeam.Players).ToList();
            // Keeps only plays whose result type is "atBat" and groups them by inning number;
            // GroupBy keeps groups in the order of first appearance, so innings follow the feed
            // order.
            var playsByInning = gameFeed.LiveData?.Plays?.AllPlays?.Where(x => x.Result.Type == "atBat").GroupBy(x => x.About.Inning);

            // SetStatus builds its in-progress text from CurrentInningState and CurrentInning, so
            // SetInningAndCount has to run first.
            SetInningAndCount(gameData, linescore);
            SetStatus(gameFeed, gameData);
            SetRunners(gameData, linescore, allPlayers);
            // Writes recorded pitches, at-bats and split performances into each player's
            // GamePerformance and split properties rather than onto gameData itself.
            CreateAtBats(gameFeed, allPlayers, playsByInning);

            gameData.CurrentHitterId = linescore?.Offense?.Batter?.Id;
            gameData.CurrentHitter = FindPlayer(allPlayers, gameData.CurrentHitterId);
            gameData.CurrentPitcherId = linescore?.Defense?.Pitcher?.Id;
            gameData.CurrentPitcher = FindPlayer(allPlayers, gameData.CurrentPitcherId);

            gameData.WinningPitcherId = decisions?.Winner?.Id;
            gameData.WinningPitcher = FindPlayer(allPlayers, gameData.WinningPitcherId);
            gameData.LosingPitcherId = decisions?.Loser?.Id;
            gameData.LosingPitcher = FindPlayer(allPlayers, gameData.LosingPitcherId);
            gameData.SavePitcherId = decisions?.Save?.Id;
            gameData.SavePitcher = FindPlayer(allPlayers, gameData.SavePitcherId);

            gameData.PlayByPlayEvents = PlayByPlayFactory.CreatePlayByPlay(gameFeed, gameData);
            // True only when both the winner id and the loser id resolved to roster players; a
            // save pitcher is not needed.
            gameData.HasFinalPitchingInformation = gameData.WinningPitcher != null && gameData.LosingPitcher != null;
            
            return gameData;
        }

        /// <summary>
        /// A base is null when it is empty in the feed, when there is no line score, or when the
        /// runner's id matches no roster player.
        /// </summary>
        private static void SetRunners(GameData gameData, GameFeedLinescore linescore, List<Player> allPlayers)
        {
            gameData.Runners.OnFirst = FindPlayer(allPlayers, linescore?.Offense?.First?.Id);
            gameData.Runners.OnSecond = FindPlayer(allPlayers, linescore?.Offense?.Second?.Id);
            gameData.Runners.OnThird = FindPlayer(allPlayers, linescore?.Offense?.Third?.Id);
        }

        /// <summary>
        /// Walks innings, then half-innings, then plate appearances, then play events.
        /// inningSequence counts pitches across a half-inning, while atBatSequence restarts with
        /// each plate appearance. For example, 3 pitches to the first batter and 2 to the second
        /// give at-bat sequences 1,2,3,1,2 and inning sequences 1 through 5.
        /// </summary>
        private static void CreateAtBats(GameFeed gameFeed, List<Player> allPlayers, IEnumerable<IGrouping<int, Play>> playsByInning)
        {
            foreach (var inning in playsByInning ?? Enumerable.Empty<IGrouping<int, Play>>())
            {
                var plateAppearancesByHalfInning = inning.GroupBy(x => x.About.HalfInning);
                foreach (var halfInning in plateAppearancesByHalfInning)
                {
                    var inningSequence = 0;
                    foreach (var plateAppearance in halfInning)
                    {
                        var atBatSequence = 0;
                        foreach (var playEvent in plateAppearance.PlayEvents)
                        {
                            if (playEvent.Type == "pitch")
                            {
                                // Both counters advance before the pitcher lookup, so a pitch
                                // whose pitcher is not on either roster still uses up a sequence
                                // number.
                                atBatSequence++;
                                inningSequence++;

                                var pitcher = ApiHelpers.GetPlayEventPitcher(playEvent);
                                var pitchingPerformance = FindPlayer(allPlayers, pitcher.Id)?.GamePerformance?.Pitching;
                                if (pitchingPerformance != null)
                                {
                                    var pitch = PitchFactory.CreatePitch(gameFeed, plateAppearance, playEvent);
                                    // The index is zero-based per pitcher over the whole game: it
                                    // is the count of that pitcher's pitches recorded before this
                                    // one.
                                    pitch.Index = pitchingPerformance.RecordedPitches.Count;
                                    pitch.AtBatSequence = atBatSequence;
                                    pitch.InningSequence = inningSequence;
                                    pitchingPerformance.RecordedPitches.Add(pitch);
                                }
                            }
                        }

                        var batter = ApiHelpers.GetCreditedPlateAppearanceBatter(plateAppearance);
                        // Only finished plate appearances with a credited batter produce an
                        // at-bat, and any at-bat whose built type is Unknown is dropped.
                        if (plateAppearance.About.IsComplete && batter != null)
                        {
                            var hittingPerformance = FindPlayer(allPlayers, batter.Id)?.GamePerformance?.Hitting;
                            if (hittingPerformance != null)
                            {
                                var atBat = AtBatFactory.CreateAtBat(gameFeed, plateAppearance);
                                if (atBat.Type != SportsDataInterface.Domain.Sports.Baseball.Entities.AtBatType.Unknown)
                                {
                                    // Zero-based per batter, counted the same way as the pitch
                                    // indexes.
                                    atBat.Index = hittingPerformance.RecordedAtBats.Count;
                                    hittingPerformance.RecordedAtBats.Add(atBat);
                                }
                            }
                        }
                    }
                }
            }

            // Rebuilds the split lines for every player from the recorded at-bats: runners in
            // scoring position, the same with two outs, and by pitcher hand "L" or "R"; an at-bat
            // with any other hand value falls into neither hand split.
            allPlayers.ForEach(p =>
            {
                var rispAtBats = p.GamePerformance.Hitting.RecordedAtBats.Where(x => x.IsRisp);
                var rispTwoOutsAtBats = rispAtBats.Where(x => x.CountOuts == 2);
                var vsLhpAtBats = p.GamePerformance.Hitting.RecordedAtBats.Where(x => x.PitcherHand == "L");
                var vsRhpAtBats = p.GamePerformance.Hitting.RecordedAtBats.Where(x => x.PitcherHand == "R");
                p.GameRispPerformance = new Performance(rispAtBats);
                p.GameRispTwoOutsPerformance = new Performance(rispTwoOutsAtBats);
                p.GameVsLhpPerformance = new Performance(vsLhpAtBats);
                p.GameVsRhpPerformance = new Performance(vsRhpAtBats);
            });
        }

        private static void SetInningAndCount(GameData gameData, GameFeedLinescore linescore)
        {
            // For scheduled games the inning defaults stay as set, but the count is still copied
            // when the feed has a line score.
            if (gameData.IsInProgress || gameData.IsFinal)
            {
                gameData.CurrentInning = linescore.CurrentInning;

                // Three outs mark the break between halves: "Middle" after the top and "End" after
                // the bottom, while CurrentInningHalf still names the half just played.
                if (linescore.IsTopInning)
                {
                    gameData.CurrentInningState = linescore.Outs == 3 ? "Middle" : "Top";
                    gameData.CurrentInningHalf = "T";
                }
                else
                {
                    gameData.CurrentInningState = linescore.Outs == 3 ? "End" : "Bottom";
                    gameData.CurrentInningHalf = "B";
                }

                gameData.CurrentInningHalf = linescore.IsTopInning ? "T" : "B";
            }

            // The count is copied for any game with a line score, including scheduled ones.
            if (linescore != null)
            {
                gameData.CountBalls = linescore.Balls;
                gameData.CountStrikes = linescore.Strikes;
                gameData.CountOuts = linescore.Outs;
            }
        }

        /// <summary>
        /// Any code other than S, E, A or R, and a missing type, falls back to RegularSeason.
        /// </summary>
        private static GameType GetGameType(GameFeed gameFeed)
        {
            switch (gameFeed.GameData?.Game?.Type)
            {
                case "S": return GameType.SpringTraining;
                case "E": return GameType.ExhibitionNonMlb;
                case "A": return GameType.AllStar;
                case "R": return GameType.RegularSeason;
            }

            return GameType.RegularSeason;
        }

        /// <summary>
        /// Returns null for a null or empty id, or when no player has that SourceId; if ids repeat,
        /// the first match wins.
        /// </summary>
        private static Player FindPlayer(IEnumerable<Player> players, string playerId)
        {
            if (string.IsNullOrEmpty(playerId)) return null;
            return players.FirstOrDefault(x => x.SourceId == playerId);
        }

        /// <summary>
        /// A final game reads "Final", with "/inning" appended when the game did not end in its
        /// scheduled number of innings: 11 innings of 9 gives "Final/11", and a 7-inning game
        /// scheduled for 7 gives "Final". An in-progress game reads state and inning, such as
        /// "Middle 5", and anything else reads "Scheduled".
        /// </summary>
        private static void SetStatus(GameFeed gameFeed, GameData gameData)
        {
            // Falls back to 9 when the line score or its scheduled innings are missing.
            gameData.NumberOfRegulationInnings = gameFeed.LiveData?.Linescore?.ScheduledInnings ?? 9;

            if (gameData.IsFinal)
            {
                gameData.Status = "Final";
                if (gameData.CurrentInning != gameData.NumberOfRegulationInnings)
                {
                    gameData.Status += string.Format("/{0}", gameData.CurrentInning);
                }
                return;
            }
            else if (gameData.IsInProgress)
            {
                gameData.Status = $"{gameData.CurrentInningState} {gameData.CurrentInning}";
                return;
            }
            else
            {
                gameData.Status = "Scheduled";
                return;
            }
        }

        /// <summary>
        /// All three fields stay "TBD" unless the feed gives a venue with a location; in that case
        /// all three are copied, even when the venue name itself is missing.
        /// </summary>
        private static global::SportsDataInterface.Domain.Sports.Common.Entities.Venue GetVenue(GameFeed gameFeed)
        {
            var venue = new global::SportsDataInterface.Domain.Sports.Common.Entities.Venue
            {
                Name = "TBD",
                City = "TBD",
                State = "TBD"
            };

            var gameDataVenue = gameFeed.GameData?.Venue;
            if (gameDataVenue?.Location != null)
            {
                venue.Name = gameDataVenue.Name;
                venue.City = gameDataVenue.Location.City;
                venue.State = gameDataVenue.Location.StateAbbrev;
            }
            return venue;
        }
    }
}
