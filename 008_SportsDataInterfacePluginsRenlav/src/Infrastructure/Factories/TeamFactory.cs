/*
 * Builds basketball Team entities from one of three inputs: a game summary team, a team
 * information record, or a bare team id resolved through the roster manager. The first two inputs
 * are matched to a roster team by provider key and id, fill the metadata field by field from the
 * roster with the feed's values as fallback, and keep only active players through PlayerFactory.
 * The id-only path relies entirely on the roster and returns null when nothing matches. Each
 * result records its source, roster name, roster id and whether a roster mapping was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Metadata;
using SportsDataInterface.Domain.Sports.Common.Managers;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities;
using Team = SportsDataInterface.Domain.Sports.Basketball.Entities.Team;

namespace SportsDataInterface.Plugins.RenlavanNba.Infrastructure.Factories
{
    internal static class TeamFactory
    {
        /// <summary>
        /// Game summary overload, using the "RenlavanApi" provider key. It also carries remaining
        /// timeouts and the win-loss record from the feed.
        /// </summary>
        internal static Team Create(string rosterName, TeamGameData gameSummaryTeam)
        {
            var provider = "RenlavanApi";
            var rosterTeam = RosterManager.Instance.GetTeamFromProvider<BasketballRosterTeam>(rosterName,
                provider, gameSummaryTeam.Id);

            // Each ?? applies per field, so a mapped roster team with no nickname still takes the
            // feed's name.
            var teamMetadata = new TeamMetadata
            {
                Id = rosterTeam?.Id ?? gameSummaryTeam.Id,
                Name = rosterTeam?.Nickname ?? gameSummaryTeam.Name,
                Alias = rosterTeam?.CityCode ?? gameSummaryTeam.Alias,
                Market = rosterTeam?.Hometown ?? gameSummaryTeam.Market
            };

            var plys = new List<Player>();

            if (gameSummaryTeam.Players != null)
            {
                foreach (var sdPlayer in gameSummaryTeam.Players)
                {
                    // A null Active flag counts as inactive, so only players explicitly marked
                    // active are kept.
                    if(!(sdPlayer.Active ?? false))
                        continue;

                    // A player needs at least one of Id or Reference; a player with both null is
                    // skipped.
                    if(sdPlayer.Id == null && sdPlayer.Reference == null)
                        continue;

                    plys.Add(PlayerFactory.Create(rosterName, sdPlayer, teamMetadata));
                }
            }

            // RosterId is empty when the team is unmapped. Missing timeouts become 0, while a
            // missing record leaves Wins and Losses null.
            return new Team
            {
                SourceName = provider,
                SourceId = gameSummaryTeam.Id,
                RosterName = rosterName,
                RosterId = rosterTeam?.Id ?? string.Empty,
                HasRosterMapping = rosterTeam != null,
                Metadata = teamMetadata,
                TimeoutsRemaining = gameSummaryTeam.RemainingTimeouts ?? 0,
                Players = plys,
                Wins = gameSummaryTeam.Record?.Wins,
                Losses = gameSummaryTeam.Record?.Losses
            };
        }

        /// <summary>
        /// Team information overload, using the "Ngss" provider key. The numeric team id is
        /// converted to a string for both the roster lookup and SourceId.
        /// </summary>
        public static Team Create(string rosterName, TeamInformation teamInformation)
        {
            var provider = "Ngss";
            var rosterTeam = RosterManager.Instance.GetTeamFromProvider<BasketballRosterTeam>(rosterName, provider, teamInformation.TeamId.ToString());

            var teamMetadata = new TeamMetadata
            {
                Id = rosterTeam?.Id ?? teamInformation.TeamId.ToString(),
                Alias = rosterTeam?.CityCode ?? teamInformation.TeamTricode,
                Market = rosterTeam?.Hometown ?? teamInformation.TeamCity,
                Name = rosterTeam?.Nickname ?? teamInformation.TeamName
            };

            
            var plys = new List<Player>();

            if (teamInformation.Players != null)
            {
                foreach (var sdPlayer in teamInformation.Players)
                {
                    // Status must equal "active" ignoring case, so "Active" passes. A null status
                    // compares lower than any string and is skipped.
                    if(string.Compare(sdPlayer.Status, "active", StringComparison.CurrentCultureIgnoreCase) != 0)
                        continue;
                    // This PlayerFactory overload also receives the roster team, which may be
                    // null.
                    plys.Add(PlayerFactory.Create(rosterName, sdPlayer, rosterTeam, teamMetadata));
                }
            }

            return new Team
            {
                Metadata = teamMetadata,
                Players = plys,
                SourceName = provider,
                SourceId = teamInformation.TeamId.ToString(),
                RosterName = rosterName,
                RosterId = rosterTeam?.Id ?? string.Empty,
                HasRosterMapping = rosterTeam != null
            };
        }

        /// <summary>
        /// Builds a team from the roster alone. The id is searched as a one-element array, and the
        /// method returns null when no roster team matches.
        /// </summary>
        public static Team Create(string rosterName, string teamId)
        {
            var provider = "Ngss";
            var rosterTeam = RosterManager.Instance.FindTeamInProviders<BasketballRosterTeam>(
                rosterName,
                new[] { teamId });

            if (rosterTeam != null)
            {
                var teamMetadata = new TeamMetadata
                {
                    Id = rosterTeam.Id,
                    Alias = rosterTeam.CityCode,
                    Market = rosterTeam.Hometown,
                    Name = rosterTeam.Nickname,
                };

                var plys = new List<Player>();
            
                // Every roster player is added, with no activity filter.
                foreach (var rosterPly in rosterTeam.Players)
                {
                    plys.Add(PlayerFactory.Create(rosterName, rosterPly, teamMetadata));
                }
            
                // For each position code, the first player whose PrimaryPosition exactly equals it
                // is marked as on court and a starter. With two PGs only the first listed is
                // marked, and with no C just four players are marked.
                var startingPositions = new[] { "PG", "SG", "SF", "PF", "C" };

                foreach (var position in startingPositions)
                {
                    var player = plys.FirstOrDefault(p => p.PrimaryPosition == position);
                    if (player != null)
                    {
                        player.IsOnCourt = true;
                        player.IsStarter = true;
                    }
                }
            
                return new Team
                {
                    Metadata = teamMetadata,
                    Players = plys,
                    RosterName = rosterName,
                    RosterId = rosterTeam.Id,
                    SourceName = provider,
                    SourceId = teamId,
                    HasRosterMapping = rosterTeam != null
                };
            }

            return null;
        }
    }
}
