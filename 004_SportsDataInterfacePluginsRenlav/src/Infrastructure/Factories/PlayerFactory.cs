/*
 * Builds domain baseball Player objects from three sources: a provider game player with
 * statistics, a provider roster entry, and an internal roster player. The two provider-based
 * builders look the player up through the RosterManager singleton under the "mlb" roster. They
 * prefer the roster's identity and biographical values, and fall back to provider values or fixed
 * defaults. Game and season statistics are delegated to PitchingPerformanceFactory and to
 * HittingPerformanceFactory. GetHandedness normalises hand codes for every builder, and
 * CreatePlayers filters a player list and projects it into a caller-chosen type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using ApiWrapper.Entities.RenlavanApi.Mlb.Responses;
using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;
using Player = SportsDataInterface.Domain.Sports.Baseball.Entities.Player;
using PlayerMetadata = SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata.PlayerMetadata;
using TeamMetadata = SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata.TeamMetadata;
using System.Diagnostics;
using SportsDataInterface.Domain;
using System.Data.Common;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Sports.Common.Managers;
using RosterManager = SportsDataInterface.Domain.Sports.Common.Managers.RosterManager;
using SportsDataInterface.Domain.Sports.Common.Entities;
using Performance = SportsDataInterface.Domain.Sports.Baseball.Entities.Performance;

namespace SportsDataInterface.Plugins.RenlavanMlb.Infrastructure.Factories
{
	/// <summary>
	/// This class is for creating player stuff from various mlb api entities
	/// </summary>
	class PlayerFactory
	{
		#region Factory Methods
		/// <summary>
		/// Create a list of players using the specified factory method. The specified predicate pattern match will be used to determine
		/// if a given player entity should be created at all.
		/// </summary>
		/// <typeparam name="TPlayerType"></typeparam>
		/// <param name="players"></param>
		/// <param name="statisticsFilter"></param>
		/// <param name="playerRoleFactory"></param>
		/// <returns></returns>
		public static List<TPlayerType> CreatePlayers<TPlayerType>(IEnumerable<SportsDataInterface.Domain.Sports.Baseball.Entities.Player> players, Func<SportsDataInterface.Domain.Sports.Baseball.Entities.Player, bool> statisticsFilter, Func<SportsDataInterface.Domain.Sports.Baseball.Entities.Player, TPlayerType> playerRoleFactory)
		{
			// Filtering is completed before the projection runs, and both results are
			// materialised. An empty input gives an empty list.
			var valid = players.Where(statisticsFilter).ToList();
			return valid.Select(playerRoleFactory).ToList();
		}

		/// <summary>
		/// Create a player from a Renlavan Api Player (RenlavanApi Package)
		/// </summary>
		/// <param name="apiPlayer"></param>
		/// <param name="teamMetadata"></param>
		/// <returns></returns>
		public static SportsDataInterface.Domain.Sports.Baseball.Entities.Player CreatePlayer(ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities.Player apiPlayer, SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata.TeamMetadata teamMetadata)
		{
			// Both the provider Id and Reference are offered as lookup keys, so a roster match can
			// come from either one.
			var keys = new[]{apiPlayer.Id,apiPlayer.Reference};
			var rosterPlayer = RosterManager.Instance.FindPlayerInProviders<BaseballRosterPlayer>("mlb", keys);

			// Id precedence is roster Id, then provider Id, then Reference. With no roster match
			// and a null Id, the Reference becomes the player Id.
			var playerId = rosterPlayer?.Id ?? apiPlayer.Id ?? apiPlayer.Reference;

			// Without a roster match, Height and Weight are 0.0, BirthDate is the "0000-00-00"
			// placeholder, and Bats and Throws become the null placeholder. Position comes from
			// the provider and is uppercased, and stays null if missing.
			var player = new SportsDataInterface.Domain.Sports.Baseball.Entities.Player
			{
				Metadata = new SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata.PlayerMetadata
				{
					Id = playerId,
					LastName = rosterPlayer?.LastName ?? apiPlayer.LastName,
					FirstName = rosterPlayer?.FirstName ?? apiPlayer.PreferredName,
					JerseyNumber = rosterPlayer?.JerseyNumber ?? apiPlayer.JerseyNumber,
					Height = rosterPlayer?.Height ?? 0.0,
					Weight = rosterPlayer?.Weight ?? 0.0,
					BirthDate = rosterPlayer?.BirthDate ?? @"0000-00-00",
					TeamMetadata = teamMetadata
				},
				Bats = GetHandedness(rosterPlayer?.BatsHand),
				Throws = GetHandedness(rosterPlayer?.ThrowsHand),
				Position = apiPlayer.Position?.ToUpper(),
				PrimaryPosition = apiPlayer.PrimaryPosition?.ToUpper(),
				GamePerformance = new Performance(),
				SeasonPerformance = new Performance(),
				Id=playerId,
				SourceId=apiPlayer.Id,
				SourceName="RenlavanApi",
				RosterId=rosterPlayer?.Id ?? string.Empty,
				RosterName="mlb",
				HasRosterMapping=rosterPlayer != null,
			};
			// A player without statistics is returned with the empty Performance objects set
			// above.
			var statistics = apiPlayer.Statistics;
			if (statistics == null) return player;

			// Season-to-date stats are collected in a separate object, because SeasonPerformance
			// is rebuilt from it below.
			var perfObj = new SportsDataInterface.Domain.Sports.Baseball.Entities.Performance();
			// Game stats go straight into GamePerformance, and each category is set only when its
			// source block exists.
			if (statistics.Pitching?.Overall != null)
			{
				player.GamePerformance.Pitching = PitchingPerformanceFactory.CreateGamePitchingPerformance(statistics.Pitching.Overall);
			}
			if (statistics.Pitching?.Seasontd != null)
			{
				perfObj.Pitching = PitchingPerformanceFactory.CreateSeasonPitchingPerformance(statistics.Pitching.Seasontd);
			}
			if (statistics.Hitting?.Overall != null)
			{
				player.GamePerformance.Hitting = HittingPerformanceFactory.CreateGameHittingPerformance(statistics.Hitting.Overall);
			}
			if (statistics.Hitting?.Seasontd != null)
			{
				perfObj.Hitting = HittingPerformanceFactory.CreateSeasonHittingPerformance(statistics.Hitting.Seasontd);
			}

			// Replaces SeasonPerformance with a Performance constructed from both the game
			// performance and the season-to-date object.
			player.SeasonPerformance = new Performance(new[] { player.GamePerformance, perfObj });

			return player;
		}

		/// <summary>
		/// Create a player from a Renlavan Api Roster Player (RenlavanApi Package)
		/// </summary>
		/// <param name="apiPlayer"></param>
		/// <param name="teamMetadata"></param>
		/// <returns></returns>
		public static SportsDataInterface.Domain.Sports.Baseball.Entities.Player CreatePlayer(ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities.Roster apiPlayer, SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata.TeamMetadata teamMetadata)
		{
			// A null roster entry yields null rather than throwing.
			if (apiPlayer == null) return null;

			// Only the provider Id is used as a lookup key here, since a roster entry has no
			// Reference.
			var keys = new[] { apiPlayer.Id };
			var rosterPlayer = RosterManager.Instance.FindPlayerInProviders<BaseballRosterPlayer>("mlb", keys);

			var playerId = rosterPlayer?.Id ?? apiPlayer.Id;

			// Unlike the statistics-based builder, Position and PrimaryPosition come only from the
			// roster match, or the null placeholder without one. GamePerformance and
			// SeasonPerformance are not set.
			return new SportsDataInterface.Domain.Sports.Baseball.Entities.Player
			{
				Metadata = new SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata.PlayerMetadata
				{
					Id = playerId,
					LastName = rosterPlayer?.LastName ?? apiPlayer.LastName,
					FirstName = rosterPlayer?.FirstName ?? apiPlayer.PreferredName,
					JerseyNumber = rosterPlayer?.JerseyNumber ?? apiPlayer.JerseyNumber,
					Height = rosterPlayer?.Height ?? 0.0,
					Weight = rosterPlayer?.Weight ?? 0.0,
					BirthDate = rosterPlayer?.BirthDate ?? @"0000-00-00",
					TeamMetadata = teamMetadata
				},
				Bats = GetHandedness(rosterPlayer?.BatsHand),
				Throws = GetHandedness(rosterPlayer?.ThrowsHand),
				Position = rosterPlayer?.Position ?? FormattingManager.Instance.NullValuePlaceholder,
				PrimaryPosition = rosterPlayer?.PrimaryPosition ?? FormattingManager.Instance.NullValuePlaceholder,
				Id = playerId,
				SourceId = apiPlayer.Id,
				SourceName = "RenlavanApi",
				RosterId = rosterPlayer?.Id ?? string.Empty,
				RosterName = "mlb",
				HasRosterMapping = rosterPlayer != null,
			};
		}

		/// <summary>
		/// Builds a player purely from roster data, so the roster mapping is always true. SourceId
		/// is empty when the roster has no provider entry named "RenlavanApi".
		/// </summary>
		public static SportsDataInterface.Domain.Sports.Baseball.Entities.Player CreatePlayer(SportsDataInterface.Domain.Sports.Baseball.Entities.BaseballRosterPlayer rosterPlayer, SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata.TeamMetadata teamMetadata)
		{
			// Takes the first provider entry whose name exactly matches "RenlavanApi"; Providers
			// itself must be non-null.
			var renlavanId = rosterPlayer.Providers.FirstOrDefault(x => x.ProviderName == "RenlavanApi")?.Id ?? string.Empty;

			// Every identity field comes from the roster player, so Id, Metadata.Id and RosterId
			// are the same value.
			return new SportsDataInterface.Domain.Sports.Baseball.Entities.Player
			{
				Metadata = new SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata.PlayerMetadata
				{	Id = rosterPlayer.Id,
					LastName = rosterPlayer.LastName,
					FirstName = rosterPlayer.FirstName,
					JerseyNumber = rosterPlayer.JerseyNumber,
					Height = rosterPlayer.Height,
					Weight = rosterPlayer.Weight,
					BirthDate = rosterPlayer.BirthDate,
					TeamMetadata = teamMetadata
				},
				Bats = GetHandedness(rosterPlayer.BatsHand),
				Throws = GetHandedness(rosterPlayer.ThrowsHand),
				Position = rosterPlayer.Position ?? FormattingManager.Instance.NullValuePlaceholder,
				PrimaryPosition = rosterPlayer.PrimaryPosition ?? FormattingManager.Instance.NullValuePlaceholder,
				Id = rosterPlayer.Id,
				SourceName = "RenlavanApi",
				SourceId = renlavanId,
				RosterId = rosterPlayer.Id,
				RosterName = "mlb",
				HasRosterMapping = true,
			};
		}
		#endregion

		#region Helper Methods
		/// <summary>
		/// Given a numerator and a denominator, format the ratio for display.
		/// </summary>
		/// <param name="numerator"></param>
		/// <param name="denominator"></param>
		/// <returns></returns>
		private static string FormatRatio(int? numerator, int? denominator)
		{
			if (numerator.HasValue && denominator.HasValue && denominator.Value != 0)
			{
				return string.Format($@"{numerator.Value}/{denominator.Value}");
			}
			else
			{
				return @"0/0";
			}
		}

		/// <summary>
		/// Given a double, break it into constituant parts to parse, for example 1.25 becomes "1/25" 
		/// </summary>
		/// <param name="ratio"></param>
		/// <returns></returns>
		private static string FormatRatio(double? ratio)
		{
			if (ratio.HasValue)
			{
				var parts = ratio.Value.ToString(@"0.##").Split('.');
				int wholeNumber = int.Parse(parts[0]);
				int fraction = parts.Length > 1 ? int.Parse(parts[1]) : 0;

				return string.Format($@"{wholeNumber}/{fraction}");
			}
			else
			{
				return @"0/0";
			}
		}

		/// <summary>
		/// Return the handedness as a string 
		/// </summary>
		/// <param name="hand"></param>
		/// <returns></returns>
		public static string GetHandedness(string hand)
		{
			// Matching ignores case because the input is uppercased first, so "b" gives "Switch".
			// A null input reaches the default case.
			switch ((hand?.ToUpper()))
			{
				case @"L":
				case @"LEFT":
					return @"Left";
				case @"R":
				case @"RIGHT":
					return @"Right";
				case @"S":
				case @"SWITCH":
				case @"B":
				case @"BOTH":
					return @"Switch";
				// Empty or unrecognised codes, as well as null, return the shared null placeholder
				// rather than throwing.
				default:
					return FormattingManager.Instance.NullValuePlaceholder;
			}
		}

		#endregion
	}
}
