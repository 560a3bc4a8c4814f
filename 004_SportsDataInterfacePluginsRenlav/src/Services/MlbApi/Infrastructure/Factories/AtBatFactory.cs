/*
 * Turns one play from a game feed into a RecordedAtBat. It takes the result type and the
 * official-at-bat check from ApiHelpers, and reads the count, base state and pitcher hand from the
 * play's last event.
 */
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.Responses;
using System;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.Infrastructure.Factories
{
    public static class AtBatFactory
    {
        public static RecordedAtBat CreateAtBat(GameFeed gameFeed, Play play)
        {
            AtBatType atBatType = ApiHelpers.GetAtBatType(play.Result.Event);
            // The last event holds the state when the play ended, so the count, runners and
            // pitcher come from there.
            PlayEvent playEvent = play.PlayEvents.LastOrDefault();

            // Only singles, doubles, triples and home runs count as hits; errors, walks and every
            // other type leave this false.
            bool isHit = false;
            switch (atBatType)
            {
                case AtBatType.Single:
                case AtBatType.Double:
                case AtBatType.Triple:
                case AtBatType.HomeRun:
                    isHit = true;
                    break;
                default:
                    break;
            }

            return new RecordedAtBat()
            {
                Type = atBatType,
                IsHit = isHit,
                IsOfficial = ApiHelpers.IsOfficialAtBat(play),
                IsRisp = ApiHelpers.HasRunnersInScoringPosition(playEvent),
                Inning = play.About.Inning,
                PitcherHand = playEvent.Defense.Pitcher.PitchHand.Code,
                CountBalls = playEvent.Count.Balls,
                CountStrikes = playEvent.Count.Strikes,
                CountOuts = playEvent.Count.Outs,
                Rbi = play.Result.RBI,
            };
        }
    }
}
