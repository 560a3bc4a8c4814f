/*
 * Builds a domain Player from one of three inputs: a Renlavan API player, an NGSS player message,
 * or a roster mapping entry alone. The first two overloads look the player up through
 * RosterManager.Instance. When a mapping is found, its ID, name, jersey and physical details
 * override the source values, and source values fill in only where no mapping exists. Every
 * overload finishes by calling UpdateGamePerformance on the fully initialised player.
 */
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Metadata;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities;
using System.Collections.Generic;
using System.Linq;
using ApiPlayer = ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Player;
using ApiPeriod = ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Period;

namespace SportsDataInterface.Plugins.RenlavanNba.Infrastructure.Factories
{
    /// <summary>
    /// Factory for creating Player entities from various input sources
    /// </summary>
    internal static class PlayerFactory
    {
        /// <summary>
        /// Creates a Player from an API response (Renlavan API)
        /// </summary>
        /// <param name="rosterName">Roster name for mapping lookup</param>
        /// <param name="apiPlayer">API player data</param>
        /// <param name="teamMetadata">Team metadata</param>
        /// <returns>Constructed Player entity</returns>
        internal static Player Create(string rosterName, ApiPlayer apiPlayer, TeamMetadata teamMetadata)
        {
            // The lookup is given both the provider Id and the Reference, so a mapping keyed on
            // either identifier is found.
            var playerMapping = RosterManager.Instance.FindPlayerInProviders<BasketballRosterPlayer>(rosterName, new[] { apiPlayer.Id, apiPlayer.Reference });

            // ID precedence is the mapping's Id, then the API Id, then the Reference. For example,
            // with no mapping, a null Id and a Reference of "R1", playerId becomes "R1". The same
            // value is used for the player and its metadata.
            var playerId = playerMapping?.Id ?? (apiPlayer.Id ?? apiPlayer.Reference);

            // Without a mapping, Height and Weight fall back to 0 and BirthDate to the
            // "0000-00-00" placeholder, because the API player supplies none of these. Periods
            // becomes an empty list when Statistics or Periods is null, so callers never see a
            // null Periods. RosterId is empty when unmapped, and HasRosterMapping records whether
            // the lookup succeeded.
            var player = new Player
            {
                Id = playerId,
                Metadata = new PlayerMetadata
                {
                    Id = playerId,
                    FirstName = playerMapping?.FirstName ?? apiPlayer.FirstName,
                    LastName = playerMapping?.LastName ?? apiPlayer.LastName,
                    JerseyNumber = playerMapping?.JerseyNumber ?? apiPlayer.JerseyNumber,
                    Height = playerMapping?.Height ?? 0,
                    Weight = playerMapping?.Weight ?? 0,
                    BirthDate = playerMapping?.BirthDate ?? "0000-00-00",
                    TeamMetadata = teamMetadata
                },
                Periods = apiPlayer.Statistics?.Periods
                              ?.Select(PerformanceFactory.Create)
                              .ToList() ?? new List<Performance>(),
                IsStarter = apiPlayer.Starter ?? false,
                IsOnCourt = apiPlayer.OnCourt ?? false,
                PrimaryPosition = playerMapping?.PrimaryPosition ?? apiPlayer.PrimaryPosition,
                Position = playerMapping?.Position ?? apiPlayer.Position,
                SourceId = apiPlayer.Id,
                SourceName = "RenlavanApi",
                RosterName = rosterName,
                RosterId = playerMapping?.Id ?? string.Empty,
                HasRosterMapping = playerMapping != null
            };

            // Called after the initializer so that it runs on the assembled Periods and metadata
            // rather than on a partly built object.
            player.UpdateGamePerformance();
            return player;
        }

        /// <summary>
        /// Creates a Player from NGSS messaging data
        /// </summary>
        /// <param name="rosterName">Roster name for mapping lookup</param>
        /// <param name="playerInformation">NGSS player data</param>
        /// <param name="teamMapping">Team mapping</param>
        /// <param name="teamMetadata">Team metadata</param>
        /// <returns>Constructed Player entity</returns>
        public static Player Create(string rosterName, PlayerInformation playerInformation, BasketballRosterTeam teamMapping, TeamMetadata teamMetadata)
        {
            // This overload uses a provider-specific lookup under "Ngss", keyed by the stringified
            // PersonId and scoped to the supplied team mapping.
            var playerMapping = RosterManager.Instance.GetPlayerFromProvider<BasketballRosterPlayer, BasketballRosterTeam>(rosterName, "Ngss", playerInformation.PersonId.ToString(), teamMapping);
            // When no mapping exists, the ID falls back to the PersonId string, so Id and SourceId
            // hold the same value.
            var playerId = playerMapping?.Id ?? playerInformation.PersonId.ToString();
            
            // NGSS data carries no per-period statistics here, so Periods starts empty. IsStarter
            // is true only when Starter equals 1. Position always comes from RosterPosition, even
            // when a mapping exists. PrimaryPosition uses the message's Position and falls back to
            // RosterPosition when that is null.
            var player = new Player
            {
                Id = playerId,
                Metadata = new PlayerMetadata
                {
                    FirstName = playerMapping?.FirstName ?? playerInformation.FirstName,
                    LastName = playerMapping?.LastName ?? playerInformation.FamilyName,
                    JerseyNumber = playerMapping?.JerseyNumber ?? playerInformation.JerseyNum,
                    Height = playerMapping?.Height ?? 0,
                    Weight = playerMapping?.Weight ?? 0,
                    BirthDate = playerMapping?.BirthDate ?? "0000-00-00",
                    TeamMetadata = teamMetadata
                },
                Periods = new List<Performance>(),
                IsStarter = playerInformation.Starter == 1,
                Position = playerInformation.RosterPosition,
                PrimaryPosition = playerInformation.Position ?? playerInformation.RosterPosition,
                SourceName = "Ngss",
                SourceId = playerInformation.PersonId.ToString(),
                RosterName = rosterName,
                RosterId = playerMapping?.Id ?? string.Empty,
                HasRosterMapping = playerMapping != null
            };

            player.UpdateGamePerformance();
            return player;
        }
        
        /// <summary>
        /// Creates a Player from BasketballRosterPlayer mapping data
        /// Used for standalone roster operations
        /// </summary>
        /// <param name="rosterName">Roster name for mapping</param>
        /// <param name="playerMapping">Basketball roster player mapping</param>
        /// <param name="teamMetadata">Team metadata</param>
        /// <returns>Constructed Player entity</returns>
        public static Player Create(string rosterName, BasketballRosterPlayer playerMapping, TeamMetadata teamMetadata)
        {
            // Every value is taken from the mapping, and no SourceId or SourceName is set. Id and
            // RosterId are the same mapping Id, and HasRosterMapping is always true.
            var player = new Player
            {
                Id = playerMapping.Id,
                Metadata = new PlayerMetadata
                {
                    FirstName = playerMapping.FirstName,
                    LastName = playerMapping.LastName,
                    JerseyNumber = playerMapping.JerseyNumber,
                    Height = playerMapping.Height,
                    Weight = playerMapping.Weight,
                    BirthDate = playerMapping.BirthDate,
                    TeamMetadata = teamMetadata
                },
                Periods = new List<Performance>(),
                Position = playerMapping.Position,
                PrimaryPosition = playerMapping.PrimaryPosition,
                RosterName = rosterName,
                RosterId = playerMapping.Id,
                HasRosterMapping = true
            };

            // Runs with an empty Periods list, because a roster-only player has no game data.
            player.UpdateGamePerformance();
            return player;
        }
    }
}
