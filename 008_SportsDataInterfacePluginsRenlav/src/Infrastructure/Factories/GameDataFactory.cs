/*
 * Converts an API game summary, optionally with play-by-play events, or an already scheduled game
 * into GameData. The play-by-play overload first builds the game from the summary. It then links
 * each event and its shot to the home or away Team and Player objects that the summary produced,
 * and only afterwards stores the events and collects the shots from attempted-shot events. The
 * scheduled-game overload produces a pre-game shell with zero scores and empty event lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ApiWrapper.Entities.RenlavanApi.Nba.Responses;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities;

namespace SportsDataInterface.Plugins.RenlavanNba.Infrastructure.Factories
{
    public static class GameDataFactory
    {
        public static GameData Create(string rosterName, GameSummary gameSummary, IEnumerable<PlayByPlayEvent> playByPlayEvents)
        {
            // The teams must exist before AssignAttributions runs, because events are matched
            // against their SourceIds and player lists.
            var gameData = Create(rosterName, gameSummary);

            // playByPlayEvents is enumerated here and again below, so the attributions set here
            // survive only when it is a materialized collection, such as the list
            // PlayByPlayFactory.Create returns.
            AssignAttributions(playByPlayEvents, gameData);
            gameData.PlayByPlayEvents = playByPlayEvents;
            // Shots holds the ShotInformation of every event flagged as an attempted shot, in
            // event order.
            gameData.Shots = gameData.PlayByPlayEvents.Where(x => x.IsAttemptedShot).Select(x => x.ShotInformation).ToList();

            return gameData;
        }

        /// <summary>
        /// An event without a team id, or whose id matches neither team, is left unattributed; the
        /// away team is checked before the home team.
        /// </summary>
        private static void AssignAttributions(IEnumerable<PlayByPlayEvent> playByPlayEvents, GameData gameData)
        {
            foreach (var playByPlayEvent in playByPlayEvents)
            {
                if (string.IsNullOrEmpty(playByPlayEvent.AttributionTeamSourceId))
                {
                    continue;
                }

                Team attributionTeam = null;
                if (playByPlayEvent.AttributionTeamSourceId == gameData.AwayTeam?.SourceId)
                {
                    attributionTeam = gameData.AwayTeam;
                }
                else if (playByPlayEvent.AttributionTeamSourceId == gameData.HomeTeam?.SourceId)
                {
                    attributionTeam = gameData.HomeTeam;
                }
                else
                {
                    continue;
                }
                playByPlayEvent.AttributionTeam = attributionTeam;

                Player attributionPlayer = null;
                // A player id that is empty or not on the matched team's roster yields a null
                // AttributionPlayer.
                if (!string.IsNullOrEmpty(playByPlayEvent.AttributionPlayerSourceId))
                {
                    attributionPlayer = attributionTeam.Players.FirstOrDefault(x => x.SourceId == playByPlayEvent.AttributionPlayerSourceId);
                }
                playByPlayEvent.AttributionPlayer = attributionPlayer;

                // Shot information should have already been assigned
                if (playByPlayEvent.ShotInformation != null)
                {
                    // The shot carries the same team and player as its event.
                    playByPlayEvent.ShotInformation.AttributionTeam = attributionTeam;
                    playByPlayEvent.ShotInformation.AttributionPlayer = attributionPlayer;
                }
            }
        }

        public static GameData Create(string rosterName, GameSummary apiGameSummary)
        {
            // Throws ArgumentNullException when the summary has no scheduled time, because
            // ScheduledDateTime needs a value.
            if (!apiGameSummary.Scheduled.HasValue)
            {
                throw new ArgumentNullException(nameof(apiGameSummary), "Nullable DateTime GameSummary.Scheduled should never actually be null here.");
            }

            // Missing status and venue fields become placeholder text, and missing points and
            // quarter become 0, while IsFinal and IsInProgress are parsed from the raw, possibly
            // null, Status.
            var gameData = new GameData()
            {
                Id = apiGameSummary.Id,
                NbaId = apiGameSummary.Reference,
                HomeTeamName = apiGameSummary.Home.Name,
                AwayTeamName = apiGameSummary.Away.Name,
                ScheduledDateTime = apiGameSummary.Scheduled.Value,
                Status = apiGameSummary.Status ?? "api error on Game.Status",
                IsFinal = Helpers.ParseIsFinal(apiGameSummary.Status),
                IsInProgress = Helpers.ParseIsInProgress(apiGameSummary.Status),
                Venue = new Venue()
                {
                    Name = apiGameSummary.Venue?.Name ?? "api error on Venue.Name",
                    City = apiGameSummary.Venue?.City ?? "api error on Venue.City",
                    State = apiGameSummary.Venue?.State ?? "api error on Venue.State",
                },
                HomeTeam = TeamFactory.Create(rosterName, apiGameSummary.Home),
                AwayTeam = TeamFactory.Create(rosterName, apiGameSummary.Away),
                AwayScore = apiGameSummary.Away.Points.GetValueOrDefault(),
                HomeScore = apiGameSummary.Home.Points.GetValueOrDefault(),
                GameClock = Helpers.ParseGameClock(apiGameSummary.ClockDecimal),
                PeriodNumber = apiGameSummary.Quarter.GetValueOrDefault(),
                League = rosterName
            };

            // A null Officials list adds nothing.
            gameData.Officials.AddRange(apiGameSummary?.Officials?.Select(x => OfficialFactory.Create(x)) ?? Enumerable.Empty<Official>());

            return gameData;
        }

        public static GameData Create(string rosterName, global::SportsDataInterface.Domain.Sports.Common.Entities.ScheduledGame scheduledGame)
        {
            // The scheduled time is converted to local time; scores start at 0, the clock at zero
            // and the period at 1, and the lineups are marked provisional.
            var gameData = new GameData()
            {
                Id = scheduledGame.Id,
                NbaId = scheduledGame.NbaId,
                HomeTeamName = scheduledGame.HomeTeamName,
                AwayTeamName = scheduledGame.AwayTeamName,
                ScheduledDateTime = scheduledGame.ScheduledDateTime.ToLocalTime(),
                Status = scheduledGame.Status,
                Venue = new Venue()
                {
                    Name = scheduledGame.Venue?.Name,
                    City = scheduledGame.Venue?.City,
                    State = scheduledGame.Venue?.State
                },
                HomeTeam = TeamFactory.Create(rosterName, scheduledGame.HomeTeamId),
                AwayTeam = TeamFactory.Create(rosterName, scheduledGame.AwayTeamId),
                AwayScore = 0,
                HomeScore = 0,
                GameClock = TimeSpan.Zero,
                PeriodNumber = 1,
                PlayByPlayEvents = new List<PlayByPlayEvent>(),
                Shots = new List<ShotInformation>(),
                League = rosterName,
                ProvisionalLineups = true
            };

            // Totals are updated only after every field, including the empty event lists, has been
            // set.
            gameData.UpdateTotals();

            return gameData;
        }
    }
}
