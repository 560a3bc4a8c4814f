/*
 * Flattens the provider's play-by-play response into an ordered sequence of PlayByPlayEvent
 * objects, each carrying the running home and away score. Create walks the innings in number order
 * and the halves top-first, and calls CreatePlayByPlayEvent for each source event. That method
 * decides which team the event belongs to using the player lists in GameData, and builds numbered
 * pitch records with CreatePitchEvent. It also counts runs with GetRunsScored. The scores are
 * totalled by Create only after each half's events are built, since each event starts with zero
 * score fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Mlb.Responses;
using GameData = SportsDataInterface.Domain.Sports.Baseball.Entities.GameData;

namespace SportsDataInterface.Plugins.RenlavanMlb.Infrastructure.Factories
{
	/// <summary>
	/// This class is for creating SportsDataInterface.Domain.Sports.Baseball.Entities.PlayByPlayEvent from
	/// ApiWrapper.Entities.RenlavanApi.Mlb.Responses.PlayByPlay
	/// </summary>
	internal static class PlayByPlayFactory
	{
		/// <summary>
		/// A lazy iterator: nothing is read until the result is enumerated, and each enumeration
		/// restarts the scores from 0 and rebuilds every event; Innings must be non-null, and each
		/// inning's Number must have a value.
		/// </summary>
		internal static IEnumerable<PlayByPlayEvent> Create(PlayByPlay apiPlayByPlay, GameData gameData)
		{
			// Scores are running totals, so innings must be processed in order for each event to
			// show the score at that point.
			var sortedInnings = apiPlayByPlay.Game.Innings.OrderBy(inning => inning.Number);

			int homeScore = 0;
			int awayScore = 0;

			foreach (var inning in sortedInnings)
			{
				// Sort the halfs based on top of inning vs bottom of inning. The top inning will always be "T", while
				// the bottom of the inning will always be "B".
				var sortedHalves = inning.Halfs.OrderBy(half => (half.Text.ToUpper() == "T") ? 0 : 1);

				foreach (var inningHalf in sortedHalves)
				{
					// ToList materialises the half's events so the scoring loop and the yield loop
					// below work on the same objects.
					var inningEvents = inningHalf.Events.Select(gameEvent => CreatePlayByPlayEvent(
						inning.Number.Value, inningHalf.Text, gameEvent, gameData)).ToList();

					foreach (var inningEvent in inningEvents)
					{
						// Runs in a "T" half (any case) count for the away team and runs in any
						// other half for the home team. For example, top-half runs 0 and 2 give
						// away scores 0 and 2, and a later bottom-half run of 1 gives home 1 with
						// away still 2.
						if (inningHalf.Text.ToUpper() == "T")
						{
							awayScore += inningEvent.RunsScored;
						}
						else
						{
							homeScore += inningEvent.RunsScored;
						}

						inningEvent.HomeScore = homeScore;
						inningEvent.AwayScore = awayScore;
					}

					// Events are yielded only after the whole half has been scored.
					foreach (var inningEvent in inningEvents)
					{
						yield return inningEvent;
					}
				}
			}
		}

		/// <summary>
		/// The id lists are rebuilt on every call, once per event.
		/// </summary>
		private static PlayByPlayEvent CreatePlayByPlayEvent(int inningNumber, string halfText, Event gameEvent,
			GameData gameData)
		{
			var awayPlayerIds = gameData.AwayTeam.Players.Select(x => x.SourceId).ToList();
			var homePlayerIds = gameData.HomeTeam.Players.Select(x => x.SourceId).ToList();

			PlayByPlayEvent playByPlayEvent = new PlayByPlayEvent()
			{
				Inning = inningNumber,
				Half = halfText,
				Description = CreateEventDescription(gameEvent),
				IsAtBat = gameEvent.AtBat != null,
				IsLineupChange = gameEvent.Lineup != null,
				RunsScored = 0,
			};

			// Lineup events take the team from the lineup data and keep RunsScored at 0.
			if (playByPlayEvent.IsLineupChange)
			{
				playByPlayEvent.AttributionTeamId = gameEvent.Lineup.TeamId;
			}

			if (playByPlayEvent.IsAtBat)
			{
				// If the hitter's id is in neither list, AttributionTeamId is left unset. If it is
				// in both, the home check runs second and wins.
				if (awayPlayerIds.Contains(gameEvent.AtBat.HitterId)) playByPlayEvent.AttributionTeamId = gameData.AwayTeam.Id;
				if (homePlayerIds.Contains(gameEvent.AtBat.HitterId)) playByPlayEvent.AttributionTeamId = gameData.HomeTeam.Id;

				playByPlayEvent.AtBatSequence = gameEvent.AtBat.SequenceNumber ?? 0;
				// Only events whose Type is exactly "pitch" become pitches. They are ordered by
				// the source sequence number, with a missing number treated as 0.
				var pitches = gameEvent
					.AtBat
					.Events
					.Where(x => x.Type == "pitch")
					.Select(CreatePitchEvent)
					.OrderBy(x => x.Sequence)
					.ToList();

				// Renumbers the pitches from 1 in sorted order, so source sequences 4, 7 and 9
				// become 1, 2 and 3.
				for (var i = 0; i < pitches.Count; i++)
				{
					pitches[i].Sequence = i + 1;
				}

				playByPlayEvent.Pitches = pitches;
				// Runs are summed over all the at-bat's events, not only the pitches kept above.
				playByPlayEvent.RunsScored = gameEvent.AtBat.Events.Sum(x => GetRunsScored(x));
			}
			
			return playByPlayEvent;
		}

		/// <summary>
		/// Prefers the source description. Otherwise it builds a fallback from the hitter or lineup
		/// names, and an event that is neither gives an empty string.
		/// </summary>
		private static string CreateEventDescription(Event gameEvent)
		{
			if (gameEvent.AtBat != null)
			{
				return gameEvent.AtBat.Description ?? $"{gameEvent.AtBat.Hitter.FirstName} {gameEvent.AtBat.Hitter.LastName} at bat...";
			}
			else if (gameEvent.Lineup != null)
			{
				return gameEvent.Lineup.Description ?? $"{gameEvent.Lineup.FirstName} {gameEvent.Lineup.LastName} taking position {gameEvent.Lineup.Position}";
			}

			return string.Empty;
		}

		/// <summary>
		/// Counts runners whose OutcomeId, lowercased, is one of the three listed codes; each
		/// runner must have a non-null OutcomeId.
		/// </summary>
		private static int GetRunsScored(Event atBatPitchEvent)
		{
			if (atBatPitchEvent.Runners != null)
			{
				return atBatPitchEvent.Runners.Count(runner => new string[] { "ern", "urn", "ernu" }.Contains(runner.OutcomeId.ToLower()));
			}

			return 0;
		}

		private static PitchEvent CreatePitchEvent(Event atBatPitchEvent)
		{
			var pitch = new PitchEvent
			{
				Sequence = atBatPitchEvent.SequenceNumber ?? 0,
				PitcherPlayerId = atBatPitchEvent.PitcherId,
				HitterPlayerId = atBatPitchEvent.HitterId,
				OutcomeId = atBatPitchEvent.OutcomeId,
				PitchType = atBatPitchEvent.Type
			};

			// Without MlbPitchData the description and code are left unset; with it, a missing
			// speed becomes 0.
			if (atBatPitchEvent.MlbPitchData != null)
			{
				pitch.PitchDescription = atBatPitchEvent.MlbPitchData.Description;
				pitch.PitchCode = atBatPitchEvent.MlbPitchData.Code;
				pitch.PitchSpeed = atBatPitchEvent.MlbPitchData.Speed ?? 0;
			}

			// HitTrajectory is set only when hit data exists, and falls back to "n/a" when its
			// trajectory is null.
			if(atBatPitchEvent.MlbHitData != null)
			{
				pitch.HitTrajectory = atBatPitchEvent.MlbHitData?.Trajectory ?? "n/a";
			}
			return pitch;
		}

	}
}
