/*
 * Turns the game feed's list of plays into domain play-by-play events, each holding its pitch
 * events. Plays are ordered by inning and then by half inning. Each play becomes one event. Only
 * at-bat plays get pitches, and only from their events of type "pitch". Team attribution comes
 * from the GameData passed in, so that data must already hold both teams.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.Responses;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.Infrastructure.Factories
{
    public static class PlayByPlayFactory
    {
        /// <summary>
        /// Flattens every play into events, grouped by inning and then by half inning. GroupBy
        /// keeps first-seen order, so the output order follows the feed order. If AllPlays is
        /// missing, the list is empty.
        /// </summary>
        public static List<PlayByPlayEvent> CreatePlayByPlay(GameFeed gameFeed, GameData gameData)
        {
            var result = new List<PlayByPlayEvent>();
            // The null-conditional chain turns a missing LiveData, Plays or AllPlays into null,
            // and the next line swaps null for an empty sequence.
            var inningPlays = gameFeed.LiveData?.Plays?.AllPlays?.GroupBy(x => x.About.Inning);
            foreach (var inningPlay in inningPlays ?? Enumerable.Empty<IGrouping<int, Play>>())
            {
                // Grouping by HalfInning inside an inning regroups plays that interleave. For
                // example, plays in the order top, bottom, top come out as top, top, bottom.
                var halfPlays = inningPlay.GroupBy(x => x.About.HalfInning);
                foreach (var halfPlay in halfPlays)
                {
                    foreach (var play in halfPlay)
                    {
                        result.Add(CreatePlayByPlayEvent(play, gameData));
                    }
                }
            }

            return result;
        }

        private static PlayByPlayEvent CreatePlayByPlayEvent(Play play, GameData gameData)
        {
            // The top half is credited to the away team and the bottom half to the home team,
            // through AttributionTeamId.
            var isTopInning = play.About.IsTopInning;
            // RunsScored is 1 for any play flagged as scoring and 0 otherwise; the runs are not
            // counted.
            var playByPlayEvent = new PlayByPlayEvent
            {
                Inning = play.About.Inning,
                Half = isTopInning ? "T" : "B",
                Description = play.Result.Description,
                AwayScore = play.Result.AwayScore,
                HomeScore = play.Result.HomeScore,
                AttributionTeamId = isTopInning ? gameData.AwayTeam.Id : gameData.HomeTeam.Id,
                RunsScored = play.About.IsScoringPlay ? 1 : 0
            };
            // A play with no result text gets a description built from the batter's full name.
            if (string.IsNullOrEmpty(playByPlayEvent.Description))
            {
                playByPlayEvent.Description = $"At Bat: {play.Matchup.Batter.FullName}";
            }

            // Pitches are attached only when the result type is exactly "atBat"; every other play
            // ends up with an empty Pitches list.
            if (play.Result.Type == "atBat")
            {
                foreach (var playEvent in play.PlayEvents)
                {
                    if (playEvent.Type == "pitch")
                    {
                        playByPlayEvent.Pitches.Add(CreatePitchEvent(playEvent, play));
                    }
                }
            }
            return playByPlayEvent;
        }

        /// <summary>
        /// Maps the call code of a pitch to an outcome id. Codes are grouped as in the branches
        /// below; a ball in play and any code not listed both give an empty string.
        /// </summary>
        private static string GetOutcomeId(PlayEvent playEvent)
        {
            switch (playEvent.Details.Call.Code)
            {
                case "C":
                case "AC":
                case "AB":
                case "A":
                    return "kKL"; // kLooking
                case "S":
                case "W":
                case "L":
                case "M":
                case "K":
                case "Q": //Strikeout Foul
                case "R":
                case "O":
                    return "kKS"; //kSwinging
                case "F":
                    return "kF"; //kFoul
                case "T":
                    return "kFT";//foul tip
                case "H":
                    return "aHBP";
                case "B":
                case "*B":
                case "VC":
                case "VP":
                case "VB":
                case "VS":
                case "I":
                case "P":
                case "V":
                    return "bB"; //ball ot block or block ball
                case "X":
                case "D":
                case "E":
                case "Y":
                case "Z":
                case "J":
                    // Ball in play
                    return string.Empty;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Sequence comes from the pitch number in the event. PitchType and PitchDescription both
        /// get the same type description text.
        /// </summary>
        private static PitchEvent CreatePitchEvent(PlayEvent playEvent, Play play)
        {
            var pitch = new PitchEvent
            {
                Sequence = playEvent.PitchNumber,
                PitchType = playEvent.Details.Type.Description,
                PitchDescription = playEvent.Details.Type.Description,
                OutcomeId = GetOutcomeId(playEvent),
                PitchSpeed = playEvent.PitchData.StartSpeed
            };
            return pitch;
        }
    }
}
