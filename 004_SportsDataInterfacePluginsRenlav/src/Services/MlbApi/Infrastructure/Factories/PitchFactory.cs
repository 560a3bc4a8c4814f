/*
 * Builds one RecordedPitch from a play and one of its pitch events. It takes the inning from the
 * play and the start speed and strike flag from the event. The gameFeed argument is not read.
 */
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.Responses;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.Infrastructure.Factories
{
    public static class PitchFactory
    {
        public static RecordedPitch CreatePitch(GameFeed gameFeed, Play play, PlayEvent playEvent)
        {
            var pitch = new RecordedPitch
            {
                Inning = play.About.Inning,
                Speed = playEvent.PitchData.StartSpeed,
                IsStrike = playEvent.Details.IsStrike
            };
            return pitch;
        }
    }
}
