/*
 * Builds one baseball GameData from an extended game summary plus its play-by-play feed, running
 * every step in the single Create call. Team rosters come from TeamFactory, and pitcher lineup
 * slots are added before play-by-play events and scorecards are built. A walk over every pitch
 * then fills each pitcher's recorded pitches and each hitter's recorded at-bats, and these feed
 * the per-player split performances. The summary's outcome and status last set the live or final
 * state, with winning, losing and save pitchers for finished games. SelectedGameId is static
 * shared state; when it matches the game Id, Create also writes debug tables to the console.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Mlb.Responses;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities;
using Runners = SportsDataInterface.Domain.Sports.Baseball.Entities.Runners;
using GameData = SportsDataInterface.Domain.Sports.Baseball.Entities.GameData;
using Half = ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities.Half;
using Venue = SportsDataInterface.Domain.Sports.Common.Entities.Venue;
using Player = SportsDataInterface.Domain.Sports.Baseball.Entities.Player;
using Team = SportsDataInterface.Domain.Sports.Baseball.Entities.Team;
using ApiPlayer = ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities.Player;
using ApiTeam = ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities.Team;

namespace SportsDataInterface.Plugins.RenlavanMlb.Infrastructure.Factories
{
    public static class GameDataFactory
    {
        /// <summary>
        /// Game Id whose build also prints pitcher win/loss/save tables and pitch-count mismatches
        /// to the console; set it before Create runs.
        /// </summary>
        public static string SelectedGameId { get; set; } = string.Empty;
        
        /// <summary>
        /// Throws when Scheduled is null, since ScheduledDateTime needs a value. Missing status or
        /// venue fields get placeholder text in place of nulls.
        /// </summary>
        public static GameData Create(GameExtendedSummary gameSummary, PlayByPlay playByPlay)
        {
            if (gameSummary.Game.Scheduled == null)
                throw new ArgumentNullException(nameof(gameSummary), "Nullable DateTime GameSummary.Scheduled should never actually be null here.");

            GameData gameData = new()
            {
                Id = gameSummary.Game.Id,
                HomeTeamName = gameSummary.Game.Home.Name,
                AwayTeamName = gameSummary.Game.Away.Name,
                ScheduledDateTime = gameSummary.Game.Scheduled.Value,
                Status = gameSummary.Game.Status ?? "api error on Game.Status",
                Venue = new Venue
                {
                    Name = gameSummary.Game.Venue?.Name ?? "api error on Venue.Name",
                    City = gameSummary.Game.Venue?.City ?? "api error on Venue.City",
                    State = gameSummary.Game.Venue?.State ?? "api error on Venue.State",
                },
                HomeTeam = TeamFactory.Create(gameSummary, gameSummary.Game.Home),
                AwayTeam = TeamFactory.Create(gameSummary, gameSummary.Game.Away),
                AwayTeamId = gameSummary.Game.Away.Id,
                HomeTeamId = gameSummary.Game.Home.Id,
                Runners = new Runners(),
                Duration = gameSummary.Game.Duration ?? string.Empty,
            };
            // add pitchers (probable and starting) to roster as lineup slot with ID "P"
            AddPitchersToLineups(gameData, gameSummary, playByPlay);

            // Swaps the Errors value of each inning between the away and home score lists. When
            // the lists differ in length, the longer side takes null for innings the shorter side
            // lacks: with 9 away innings and 8 home, away inning index 8 gets null and no home
            // entry is touched.
            List<Score> awayScoresByInning = gameData.AwayTeam.ScoresByInning;
            List<Score> homeScoresByInning = gameData.HomeTeam.ScoresByInning;
            int innings = Math.Max(awayScoresByInning.Count, homeScoresByInning.Count);
            for (int i = 0; i < innings; i++)
            {
                // Both sides are read before either is written, so the swap uses the original
                // values.
                int? homeErrors = null;
                int? awayErrors = null;
                if (i < awayScoresByInning.Count) awayErrors = awayScoresByInning[i].Errors;
                if (i < homeScoresByInning.Count) homeErrors = homeScoresByInning[i].Errors;
                if (i < awayScoresByInning.Count) awayScoresByInning[i].Errors = homeErrors;
                if (i < homeScoresByInning.Count) homeScoresByInning[i].Errors = awayErrors;
            }

            // Runs after AddPitchersToLineups, so the GameData handed in already carries the "P"
            // lineup slots.
            gameData.PlayByPlayEvents = PlayByPlayFactory.Create(playByPlay, gameData).ToList();
            // Scorecards come keyed by the feed's player id and are relinked to domain players
            // below.
            List<Scorecard> scorecards = ScorecardFactory.Create(playByPlay).ToList();
            // Away players come first, then home; every later lookup by SourceId searches this
            // combined list.
            List<Player> allPlayersInGame = gameData.AwayTeam.Players.Concat(gameData.HomeTeam.Players).ToList();
            // Must run before any code that reads player.Scorecard.
            LinkScorecards(scorecards, allPlayersInGame);

            foreach (Inning inning in playByPlay.Game.Innings)
            {
                // The current pitcher is kept across both halves of an inning, but reset at each
                // new inning, so the first valid pitch of every inning looks the pitcher up again.
                string pitcherId = string.Empty;
                int inningNumber = inning.Number ?? default;
                PitchingPerformance? currentPitcherPitching = null;

                foreach (Half inningHalf in inning.Halfs)
                {
                    // Counts recorded pitches within one half-inning; it restarts at each half.
                    int inningSequence = 0;
                    foreach (Event halfEvent in inningHalf.Events)
                    {
                        // Only events with an at-bat hold pitches; other events are skipped.
                        if (halfEvent.AtBat == null) continue;

                        // The count values start at zero for each at-bat and are updated after
                        // each pitch, so they always hold the count before the pitch being
                        // processed.
                        int atBatSequence = 0;
                        int balls = 0;
                        int strikes = 0;
                        int outs   = 0;

                        // A null result means the hitter is not on either roster; that at-bat's
                        // outcome is then not recorded.
                        Player? atBatter = allPlayersInGame.FirstOrDefault(x => x.SourceId == halfEvent.AtBat.HitterId);
                        HittingPerformance? hittingPerformance = atBatter?.GamePerformance?.Hitting;

                        foreach (Event pitch in halfEvent.AtBat.Events)
                        {
                            if (!Helpers.IsValidAtBat(pitch)) continue;

                            // A missing pitcher gives an empty id, which clears the current
                            // pitching record so no pitches are credited.
                            string newestPitcherId = pitch.Pitcher?.Id ?? string.Empty;
                            // The roster is searched only when the pitcher changes, not on every
                            // pitch.
                            if (pitcherId != newestPitcherId)
                            {
                                pitcherId = newestPitcherId;
                                if (string.IsNullOrEmpty(pitcherId))
                                {
                                    currentPitcherPitching = null;
                                }
                                else
                                {
                                    Player? pitcherPlayer = allPlayersInGame.FirstOrDefault(x => x.SourceId == pitcherId);
                                    // Stays null if the pitcher is not found on either roster, and
                                    // pitches are then skipped until a known pitcher appears.
                                    currentPitcherPitching = pitcherPlayer?.GamePerformance?.Pitching;
                                }
                            }
                            
                            if (currentPitcherPitching != null && Helpers.IsValidPitch(pitch))
                            {
                                // Both sequences are 1-based: the first recorded pitch of an
                                // at-bat gets AtBatSequence 1, and the first in the half gets
                                // InningSequence 1.
                                atBatSequence++;
                                inningSequence++;

                                double pitchSpeed = 0;
                                if (pitch.Pitcher is not null)
                                    pitchSpeed = pitch.Pitcher.PitchSpeed ?? default;
                                
                                // Index is the pitcher's number of pitches recorded so far, so it
                                // forms a 0-based sequence per pitcher across the whole game.
                                RecordedPitch recordedPitch = new RecordedPitch
                                {
                                    Inning = inningNumber,
                                    Index = currentPitcherPitching.RecordedPitches.Count,
                                    AtBatSequence = atBatSequence,
                                    InningSequence = inningSequence,
                                    IsStrike = Helpers.IsStrike(pitch),
                                    Speed = pitchSpeed
                                };
                                currentPitcherPitching.RecordedPitches.Add(recordedPitch);
                            }

                            // One pitch may add both a recorded pitch and a recorded at-bat when
                            // it ends the at-bat.
                            if (hittingPerformance != null && Helpers.IsCompletedAtBat(pitch))
                            {
                                // The count fields hold the count before the final pitch: a single
                                // on a 3-2 pitch records CountBalls 3 and CountStrikes 2, and
                                // CountOuts is the outs before the play.
                                RecordedAtBat recordedAtBat = new RecordedAtBat
                                {
                                    Type = Helpers.GetAtBatType(pitch),
                                    Index = hittingPerformance.RecordedAtBats.Count,
                                    Inning = inningNumber,
                                    Rbi = Helpers.GetAtBatRbi(pitch),
                                    IsOfficial = Helpers.IsOfficialAtBat(pitch),
                                    IsHit = pitch.Flags.IsHit ?? false,
                                    IsRisp = Helpers.HasRunnersInScoringPosition(pitch),
                                    CountBalls = balls,
                                    CountStrikes = strikes,
                                    CountOuts = outs,
                                    PitcherHand = pitch.Pitcher?.PitcherHand
                                };
                                hittingPerformance.RecordedAtBats.Add(recordedAtBat);
                            }

                            // Updated after the records above, so the next pitch sees the count
                            // this pitch left.
                            outs = pitch?.Count?.Outs ?? default;
                            strikes = pitch?.Count?.Strikes ?? default;
                            balls = pitch?.Count?.Balls ?? default;
                        }
                    }
                }
            }
            // Builds split performances from the recorded at-bats gathered above, so it must come
            // after the pitch walk. A hand other than "L" or "R", or a null hand, lands in neither
            // vs-hand split.
            allPlayersInGame.ForEach(p =>
            {
                IEnumerable<RecordedAtBat> recordedRispAtBats = p.GamePerformance.Hitting.RecordedAtBats.Where(x => x.IsRisp);
                // A subset of the RISP at-bats, so it only counts at-bats with two outs and
                // runners in scoring position.
                IEnumerable<RecordedAtBat> recordedRisp2OutAtBats = recordedRispAtBats.Where(x => x.CountOuts == 2);
                IEnumerable<RecordedAtBat> recordedVsLhpAtBats = p.GamePerformance.Hitting.RecordedAtBats.Where(x => x.PitcherHand == "L");
                IEnumerable<RecordedAtBat> recordedVsRhpAtBats = p.GamePerformance.Hitting.RecordedAtBats.Where(x => x.PitcherHand == "R");
                    p.GameRispPerformance = new Performance(recordedRispAtBats);
                    p.GameRispTwoOutsPerformance = new Performance(recordedRisp2OutAtBats);
                    p.GameVsLhpPerformance = new Performance(recordedVsLhpAtBats);
                    p.GameVsRhpPerformance = new Performance(recordedVsRhpAtBats);
                }
            );

            // Sets live state from the outcome; for finished games the switch below overwrites the
            // current inning, hitter and pitcher.
            GameOutcome? outcome = gameSummary.Game.Outcome;
            if (outcome is not null)
            {
                gameData.CurrentInning = outcome.CurrentInning ?? default;
                gameData.CurrentInningHalf = outcome.CurrentInningHalf;
                gameData.CurrentPitcherId = outcome.Pitcher?.Id;
                gameData.CurrentHitterId = outcome.Hitter?.Id;
                // Both lookups return an empty Player rather than null when no id is known.
                gameData.CurrentPitcher = GetCurrentPitcher(gameData);
                gameData.CurrentHitter = GetCurrentHitter(gameData);
                gameData.Runners = RunnersFactory.CreateRunners(outcome.Runners, gameData);
            }
            
            Count? count;
            bool halfOver;
            Final? final;
            string? winningPitcherSourceId;
            string? losingPitcherSourceId;
            string? saveSourceId;
            // Statuses other than the four handled keep the raw status text set above and the
            // default flags.
            switch (gameSummary.Game.Status)
            {
                case "scheduled":
                {
                    gameData.Status = "Scheduled";
                    gameData.IsInProgress = false;
                    gameData.IsFinal = false;
                    break;
                }
                case "inprogress":
                {
                    // HalfOver marks that the half has ended with the next half not yet started.
                    count = outcome?.Count;
                    halfOver = count?.HalfOver ?? default;
                    switch (outcome?.CurrentInningHalf)
                    {
                        case "T":
                            // Top with the half over becomes "Middle"; bottom with the half over
                            // becomes "End". Any other half value leaves CurrentInningState
                            // unchanged.
                            gameData.CurrentInningState = !halfOver ? "Top" : "Middle";
                            break;
                            
                        case "B":
                            gameData.CurrentInningState = halfOver ? "End" : "Bottom";
                            break;
                    }
                    gameData.CountBalls     = count?.Balls   ?? default;
                    gameData.CountStrikes   = count?.Strikes ?? default;
                    gameData.CountOuts      = count?.Outs    ?? default;
    
                    // Produces text such as "Top 5" or "Middle 7".
                    gameData.Status      = $"{gameData.CurrentInningState} {gameData.CurrentInning}";
                    gameData.IsInProgress = true;
                    gameData.IsFinal     = false;
                    break;
                }
                case "closed":
                case "complete":
                    // A missing final record gives inning 0.
                    final = gameSummary.Game.Final;
                    gameData.CurrentInning = final?.Inning ?? default;
                    
                    // The per-player season stats are read first, then the game-level pitching
                    // record overrides any id it has.
                    GetPitcherIds(gameSummary, out winningPitcherSourceId, out losingPitcherSourceId, out saveSourceId);
                    gameData.WinningPitcherId = winningPitcherSourceId;
                    // returnNull is true here, so a pitcher id not on either roster yields null
                    // rather than an empty Player.
                    gameData.WinningPitcher = GetPlayerBySourceId(gameData, gameData.WinningPitcherId, true);
                    gameData.LosingPitcherId = losingPitcherSourceId;
                    gameData.LosingPitcher = GetPlayerBySourceId(gameData, gameData.LosingPitcherId, true);
                    gameData.SavePitcherId = saveSourceId;
                    gameData.SavePitcher = GetPlayerBySourceId(gameData, gameData.SavePitcherId, true);

                    // Finished games take the last hitter and pitcher from the play-by-play feed,
                    // not from the outcome.
                    gameData.CurrentHitterId = GetLastHitter(playByPlay);
                    gameData.CurrentHitter = GetCurrentHitter(gameData);
                    gameData.CurrentPitcherId = GetLastPitcher(playByPlay);
                    gameData.CurrentPitcher = GetCurrentPitcher(gameData);

                    gameData.IsInProgress = false;
                    gameData.IsFinal = true;
                    gameData.Status = "Final";
                    // A save is not required; only the winner and loser must both resolve to
                    // roster players.
                    gameData.HasFinalPitchingInformation = gameData.WinningPitcher is not null && gameData.LosingPitcher is not null;
                    // Adds the inning for games that end off the regulation length: if regulation
                    // is 9, a game ending in the 10th reads "Final/10".
                    if (gameData.CurrentInning != gameData.NumberOfRegulationInnings)
                        gameData.Status += $"/{gameData.CurrentInning}";
                    
                    gameData.CurrentInningHalf = final?.InningHalf;
                    // A final in the top half gets "Middle"; a final in the bottom gets "End".
                    switch (final?.InningHalf)
                    {
                        case "T":
                            gameData.CurrentInningState = "Middle";
                            break;
                            
                        case "B":
                            gameData.CurrentInningState = "End";
                            break;
                    }
                    break;
            }

            if (gameSummary.Game.Id == SelectedGameId)
            {
                Console.WriteLine($"------ {gameSummary.Game.Away.Abbr} vs {gameSummary.Game.Home.Abbr}: {gameSummary.Game.Status} ------");
                
                Game game = gameSummary.Game;
                // Only players with overall pitching game stats are listed, and the table prints
                // only when both teams have a player list.
                IEnumerable<ApiPlayer>? awayPitchers = game.Away.Players?.Where(x => x.Statistics?.Pitching?.Overall?.Games != null);
                IEnumerable<ApiPlayer>? homePitchers = game.Home.Players?.Where(x => x.Statistics?.Pitching?.Overall?.Games != null);
                if (awayPitchers is not null && homePitchers is not null)
                {
                    Console.WriteLine($"{"Pitcher", -15} {"W", 3} {"L", 3} {"SV", 3} {"SVO", 3}");
                    foreach (ApiPlayer player in awayPitchers.Concat(homePitchers))
                    {
                        Games pitching = player.Statistics.Pitching.Overall.Games;
                        Console.WriteLine($"{player.LastName,-15} {pitching.Win,3} {pitching.Loss,3} {pitching.Save,3} {pitching.Svo,3}");
                    }
                }

                foreach (Player player in allPlayersInGame)
                {
                    // Compares the roster's pitch count with the pitches recorded in the walk
                    // above and prints each player whose totals differ.
                    int basePitchingCount = player.GamePerformance.Pitching.PitchCount;
                    int pitchCount = player.GamePerformance.Pitching.RecordedPitches.Count;

                    if (basePitchingCount != pitchCount)
                    {
                        Console.WriteLine($"Pitch total mismatch: {player.Metadata.FullName}");
                    }
                }
            }

            return gameData;
        }

        /// <summary>
        /// Searches only the last inning's last half that has events; if no event there names a
        /// pitcher, the result is null even if earlier halves do.
        /// </summary>
        private static string? GetLastPitcher(PlayByPlay playByPlay)
        {
            Event? lastPitch = playByPlay.Game.Innings.LastOrDefault()?.Halfs.LastOrDefault(x => x.Events.Count > 0)?.Events
                .LastOrDefault(e => !string.IsNullOrWhiteSpace(e.AtBat?.PitcherId));

            return lastPitch?.AtBat?.PitcherId;
        }
        
        /// <summary>
        /// Uses the same half-inning search as GetLastPitcher, but matches on the hitter id.
        /// </summary>
        private static string? GetLastHitter(PlayByPlay playByPlay)
        {
            Event? lastEvent = playByPlay.Game.Innings.LastOrDefault()?.Halfs.LastOrDefault(x => x.Events.Count > 0)?.Events
                .LastOrDefault(e => !string.IsNullOrWhiteSpace(e.AtBat?.HitterId));

            return lastEvent?.AtBat?.HitterId;
        }

        /// <summary>
        /// Links each player to the first scorecard whose PlayerId equals the player's SourceId,
        /// then rewrites PlayerId to the domain Id. Find must run before that rewrite, since the
        /// match relies on the source id.
        /// </summary>
        private static void LinkScorecards(List<Scorecard> scorecards, List<Player> allPlayersInGame)
        {
            foreach (Player player in allPlayersInGame)
            {
                Scorecard? playerCard = scorecards.Find(x => x.PlayerId == player.SourceId);
                if (playerCard is null) continue;
                
                player.Scorecard = playerCard;
                playerCard.PlayerId = player.Id;
                foreach (ScorecardEntry entry in playerCard.Entries)
                {
                    // -2147483648 should not be in db as these are our own nulls
                    if (entry.StartBase == int.MaxValue) entry.StartBase = 0;
                    // Entries whose StartBase equals int.MaxValue or whose EndBase equals
                    // int.MinValue are stored as 0.
                    if (entry.EndBase == int.MinValue) entry.EndBase = 0;
                }
            }
        }

        private static Player GetCurrentPitcher(GameData gameData)
        {
            // Never returns null: a missing id gives an empty Player, and so does an id matching
            // no rostered player.
            return gameData.CurrentPitcherId is null ? new Player() : GetPlayerBySourceId(gameData, gameData.CurrentPitcherId);
        }

        private static Player GetCurrentHitter(GameData gameData)
        {
            return gameData.CurrentHitterId is null ? new Player() : GetPlayerBySourceId(gameData, gameData.CurrentHitterId);
        }

        /// <summary>
        /// Searches home players first, then away. With returnNull false a miss gives a new empty
        /// Player; with true it gives null.
        /// </summary>
        private static Player GetPlayerBySourceId(GameData gameData, string? sourceId, bool returnNull = false)
        {
            Player? defaultPlayer = returnNull ? null : new Player();
            return gameData.HomeTeam.Players.FirstOrDefault(p => p.SourceId == sourceId) 
                ?? gameData.AwayTeam.Players.FirstOrDefault(p => p.SourceId == sourceId) 
                ?? defaultPlayer;
        }

        /// <summary>
        /// All three outputs start as null, so a missing source leaves them null.
        /// </summary>
        private static void GetPitcherIds(GameExtendedSummary gameSummary, out string? winningPitcherId, out string? losingPitcherId, out string? savePitcherId)
        {
            winningPitcherId    = null;
            losingPitcherId     = null;
            savePitcherId       = null;
            
            Game game = gameSummary.Game;
            IEnumerable<ApiPlayer>? awayPitchers = game.Away.Players?.Where(x => x.Statistics?.Pitching?.Overall?.Games != null);
            IEnumerable<ApiPlayer>? homePitchers = game.Home.Players?.Where(x => x.Statistics?.Pitching?.Overall?.Games != null);
            // Skips the stats pass entirely if either team lacks a player list.
            if (awayPitchers is not null && homePitchers is not null)
            {
                // Each later matching player overwrites the earlier one, so with several
                // qualifying pitchers the last home pitcher in list order wins.
                foreach (ApiPlayer player in awayPitchers.Concat(homePitchers))
                {
                    Games pitching = player.Statistics.Pitching.Overall.Games;
                    if ((pitching.Win ?? 0) > 0)
                    {
                        winningPitcherId = player.Id;
                    } 
                    if ((pitching.Loss ?? 0) > 0)
                    {
                        losingPitcherId = player.Id;
                    }
                    if ((pitching.Save ?? 0) > 0)
                    {
                        savePitcherId = player.Id;
                    }
                }
            }

            // The game-level pitching record takes precedence, but only for the ids it actually
            // holds.
            Pitching? gamePitching = gameSummary.Game.Pitching;
            if (gamePitching?.Win?.Id != null)
            {
                winningPitcherId = gamePitching?.Win?.Id;
            }
            if (gamePitching?.Loss?.Id != null)
            {
                losingPitcherId = gamePitching?.Loss?.Id;
            }
            if (gamePitching?.Save?.Id != null)
            {
                savePitcherId = gamePitching?.Save?.Id;
            }
        }

        /// <summary>
        /// Inserts a pitcher slot at the front of each team's lineup, listing that team's pitchers
        /// and flagging the active one. Any null argument returns without changing the lineups.
        /// </summary>
        private static void AddPitchersToLineups(GameData gameData, GameExtendedSummary gameSummary, PlayByPlay playByPlay)
        {
            if (gameData is null || gameSummary is null || playByPlay is null) return;
            // find active pitcher, if any
            bool isInProgress = false;
            bool isFinal = false;
            // Finished games set both flags, so the branches below test isFinal only after
            // isInProgress.
            switch (gameSummary.Game.Status)
            {
                case "inprogress":
                    isInProgress = true;
                    isFinal      = false;
                    break;
                case "closed":
                case "complete":
                    isInProgress = true;
                    isFinal      = true;
                    break;
            }

            // Index 0 is the away team and index 1 the home team.
            for (int i = 0; i < 2; i++)
            {
                string probablePitcherId = string.Empty;
                string activePitcherId = string.Empty;
                Team team = i > 0 ? gameData.HomeTeam : gameData.AwayTeam;
                ApiTeam gameDataTeam = i > 0 ? gameSummary.Game.Home : gameSummary.Game.Away;
                
                // find actual starter (if exists), then find probable starter (if no starter)
                if (string.IsNullOrEmpty(gameDataTeam?.StartingPitcher?.Id))
                {
                    // Uses the actual starter when the feed has one, else the probable starter;
                    // either may still be null.
                    probablePitcherId = gameDataTeam?.ProbablePitcher?.Id;
                }
                else
                {
                    probablePitcherId = gameDataTeam?.StartingPitcher?.Id;
                }

                if (!isInProgress)
                {
                    // Before the game the probable or actual starter counts as active.
                    activePitcherId = probablePitcherId;
                } 
                else if (!isFinal)
                {
                    activePitcherId = gameDataTeam?.CurrentPitcher?.Id;
                }
                else if (isFinal)
                {
                    // Away pitchers throw in bottom halves and home pitchers in top halves, hence
                    // the "B"/"T" choice. The pitcher of the team's last valid pitch is the one
                    // who finished the game.
                    Event? endOfGameEvent = playByPlay.Game.Innings.SelectMany(x => x.Halfs)
                        .Where(x => x.Text == (i == 0 ? "B" : "T"))
                        .SelectMany(x => x.Events)
                        .Where(x => x.AtBat is not null && x.AtBat.Events.Any(e => Helpers.IsValidPitch(e)))
                        .SelectMany(x => x.AtBat.Events.Where(e => Helpers.IsValidPitch(e)))
                        .LastOrDefault();
                    
                    if (endOfGameEvent is not null)
                    {
                        activePitcherId = endOfGameEvent.Pitcher.Id;
                    }
                }

                // Distinct keeps each pitcher at the position of their first valid pitch, so the
                // list is in appearance order.
                List<string> lineup = playByPlay.Game.Innings.SelectMany(x => x.Halfs)
                    .Where(x => x.Text == (i == 0 ? "B" : "T"))
                    .SelectMany(x => x.Events)
                    .Where(x => x.AtBat is not null && x.AtBat.Events.Any(e => Helpers.IsValidPitch(e)))
                    .SelectMany(x => x.AtBat.Events.Where(e => Helpers.IsValidPitch(e)))
                    .Select(x => x.Pitcher.Id)
                    .Distinct()
                    .ToList();
                // Appends the active pitcher when they have thrown no pitch yet, such as a
                // probable starter before the first pitch.
                if (!string.IsNullOrEmpty(activePitcherId) && !lineup.Contains(activePitcherId))
                {
                    lineup.Add(activePitcherId);
                }
                
                // Order 0 and DueUpIndex -1 set this slot apart from batting slots.
                LineupSlot pitcherSlot = new ()
                {
                    DueUpIndex = -1,
                    IsDueUp = false,
                    Order = 0,
                    Players = new List<LineupPlayer>(),
                };

                int pitchingOrder = 1;
                foreach (string pid in lineup)
                {
                    // Ids not on this team's roster are skipped and don't use up a pitching order
                    // number, so PitchingOrder runs 1, 2, 3 with no gaps.
                    Player? player = team.Players.FirstOrDefault(x => x.SourceId == pid);
                    if (player is null) continue;
                    LineupPlayer lineupPlayer = new()
                    {
                        Player = player
                    };
                    lineupPlayer.Player.PitchingOrder = pitchingOrder++;
                    lineupPlayer.Player.IsInPitchingLineup = true;
                    lineupPlayer.Player.IsActiveInPitchingLineup = (pid == activePitcherId);
                    lineupPlayer.LineupPosition = "P";
                    pitcherSlot.Players.Add(lineupPlayer);
                }
                // Inserted at index 0 so the pitcher slot comes before the batting slots.
                team.Lineup.Slots.Insert(0, pitcherSlot);
                
                // The first listed pitcher becomes the team's ProbablePitcher: the first to pitch
                // in a started game, or the active pitcher when no valid pitches exist; null if
                // the slot is empty.
                LineupPlayer? probablePitcherSlot = pitcherSlot.Players.FirstOrDefault();
                team.ProbablePitcher = probablePitcherSlot?.Player;
            }
        }
    }
}
