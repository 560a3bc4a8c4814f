/*
 * Flattens an API play-by-play into one PlayByPlayEvent per period event and tags each event with
 * its period number and overtime flag. An event counts as an attempted shot when any of its
 * statistics has a Made value. Only then does it get a ShotInformation, built from the first such
 * statistic, with scaled court coordinates and a shot type. Team and player source ids are
 * recorded here and resolved to objects later by GameDataFactory.
 */
using System.Collections.Generic;
using System.Linq;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics;
using ApiWrapper.Entities.RenlavanApi.Nba.Responses;
using SportsDataInterface.Domain.Sports.Basketball.Entities;

namespace SportsDataInterface.Plugins.RenlavanNba.Infrastructure.Factories
{
    internal static class PlayByPlayFactory
    {
        /// <summary>
        /// A null Periods collection yields an empty list; the result is materialized, so later
        /// attribution changes stick.
        /// </summary>
        internal static IEnumerable<PlayByPlayEvent> Create(string rosterName, PlayByPlay apiPlayByPlay) =>
            apiPlayByPlay.Periods?.SelectMany(period => period.Events, (period, periodEvent) =>
                CreateEvent(rosterName, periodEvent, period.Number, period.Type)).ToList() ?? new List<PlayByPlayEvent>();

        private static PlayByPlayEvent CreateEvent(string rosterName, Event periodEvent, int? periodNumber, string periodType)
        {
            var isAttemptedShot = periodEvent.Statistics?.Any(x => x.Made != null) == true;
            var teamSourceId = periodEvent?.TeamAttribution?.Id;
            // A non-shot event keeps an empty player id, while a shot takes the shot player's id,
            // which may be null.
            var playerSourceId = string.Empty;

            ShotInformation shotInformation = null;
            if (isAttemptedShot)
            {
                var shot = periodEvent.Statistics?.FirstOrDefault(x => x.Made != null);
                playerSourceId = shot?.Player?.Id;

                string shotType = "2-POINT FG";
                // A free throw takes precedence over the three-point flag; anything else is a
                // 2-point field goal.
                if (shot?.Type == "freethrow")
                {
                    shotType = "FREETHROW";
                }
                else if (shot?.ThreePointShot == true)
                {
                    shotType = "3-POINT FG";
                }

                // X and Y divide the raw coordinates by 1128 and 600, e.g. CoordX 564 gives 0.5,
                // and a missing coordinate gives 1000.
                shotInformation = new ShotInformation()
                {
                    AttributionTeamSourceId = teamSourceId,
                    AttributionPlayerSourceId = playerSourceId,
                    Type = shotType,
                    Descriptor = $"{shot?.ShotTypeDesc} {shot?.ShotType}",
                    ActionArea = periodEvent.Location?.ActionArea,
                    X = (periodEvent.Location?.CoordX ?? 1128000) / 1128d,
                    Y = (periodEvent.Location?.CoordY ?? 600000) / 600d,
                    ShotClock = periodEvent.Clock,
                    Distance = shot?.ShotDistance,
                    Success = shot?.Made ?? false,
                    Period = PeriodNumber(periodNumber, periodType),
                    InOvertime = periodType.Equals("overtime"),
                    BasketSide = periodEvent.TeamAttribution?.TeamBasket
                };
            }

            // IsScoringEvent needs a statistic with Made true, whereas an attempted shot only
            // needs Made to be set, so a missed shot is attempted but not scoring.
            return new PlayByPlayEvent()
            {
                AttributionTeamSourceId = teamSourceId,
                AttributionPlayerSourceId = playerSourceId,
                Description = periodEvent.Description,
                EventType = periodEvent.EventType,
                Clock = periodEvent.Clock,
                Period = PeriodNumber(periodNumber, periodType),
                IsOvertime = periodType == "overtime",
                HomeScore = periodEvent.HomePoints.GetValueOrDefault(),
                AwayScore = periodEvent.AwayPoints.GetValueOrDefault(),
                IsScoringEvent = periodEvent.Statistics?.Any(x => x.Made.GetValueOrDefault()) == true,
                Sequence = periodEvent.Sequence,
                IsAttemptedShot = isAttemptedShot,
                ShotInformation = shotInformation,
            };
        }

        /// <summary>
        /// Overtime periods are numbered after four regulation periods, e.g. overtime 1 becomes 5;
        /// a missing number gives 0, or 4 in overtime, and periodType must be non-null.
        /// </summary>
        private static int PeriodNumber(int? periodNumber, string periodType)
        {
            if (periodType.Equals("overtime")) return periodNumber.GetValueOrDefault() + 4;
            return periodNumber.GetValueOrDefault();
        }
    }
}
