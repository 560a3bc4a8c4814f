/*
 * Builds the domain players for one team of a game feed and maps handedness strings. A player is
 * built only when his key appears both in the team's boxscore players and in the feed's GameData
 * players. For each one, a roster entry looked up by source id takes precedence field by field,
 * and feed values fill any gap. Game and season stats go through PerformanceFactory.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.Responses;
using Team = SportsDataInterface.Domain.Sports.Baseball.Entities.Team;
using System;
using System.Collections.Generic;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.Infrastructure.Factories
{
    public static class PlayerFactory
    {
        /// <summary>
        /// The team argument supplies only SourceId, which selects the boxscore team. The
        /// teamMetadata object is shared by reference into every player's metadata.
        /// </summary>
        public static List<Player> CreatePlayers(GameFeed gameFeed, TeamMetadata teamMetadata, Team team)
        {
            var result = new List<Player>();

            var boxscoreTeam = ApiHelpers.GetBoxscoreTeam(gameFeed, team.SourceId);

            var gameFeed_players = gameFeed.GameData?.Players;
            // When the feed has no GameData players the result is an empty list, even if the
            // boxscore lists players.
            if (gameFeed_players != null)
            {
                // The output follows the boxscore's player order, not the order in GameData.
                foreach (var boxscorePlayer in boxscoreTeam.Players)
                {
                    // A boxscore player with no matching GameData entry is skipped.
                    if (gameFeed_players.TryGetValue(boxscorePlayer.Key, out var gameFeedPlayer))
                    {
                        var boxPlayer = boxscorePlayer.Value;
                        var baseballRosterPlayer = GetRosterMapping(gameFeedPlayer.Id);
                        // Id prefers the roster id. SourceId always keeps the feed id, so later
                        // lookups by source id, like the pitcher searches in TeamFactory, still
                        // match.
                        var id = baseballRosterPlayer?.Id ?? gameFeedPlayer.Id;

                        // Without a roster entry, Height and Weight are 0 and BirthDate is the
                        // literal "0000-00-00". HasRosterMapping records which case applied, and
                        // RosterId is empty when there is no roster entry.
                        var player = new Player
                        {
                            Metadata = new PlayerMetadata
                            {
                                Id = id,
                                LastName = baseballRosterPlayer?.LastName ?? gameFeedPlayer.LastName,
                                FirstName = baseballRosterPlayer?.FirstName ?? gameFeedPlayer.UseName,
                                JerseyNumber = baseballRosterPlayer?.JerseyNumber ?? gameFeedPlayer.PrimaryNumber,
                                Height = baseballRosterPlayer?.Height ?? 0,
                                Weight = baseballRosterPlayer?.Weight ?? 0,
                                BirthDate = baseballRosterPlayer?.BirthDate ?? "0000-00-00",
                                TeamMetadata = teamMetadata
                            },
                            Id = id,
                            SourceId = gameFeedPlayer.Id,
                            SourceName = "MlbApi",
                            Bats = GetHandedness(baseballRosterPlayer?.BatsHand ?? gameFeedPlayer.BatSide.Code),
                            Throws = GetHandedness(baseballRosterPlayer?.ThrowsHand ?? gameFeedPlayer.PitchHand.Code),
                            Position = gameFeedPlayer.PrimaryPosition.Abbreviation,
                            PrimaryPosition = gameFeedPlayer.PrimaryPosition.Abbreviation,
                            GamePerformance = PerformanceFactory.CreatePerformance(boxPlayer?.Stats),
                            SeasonPerformance = PerformanceFactory.CreatePerformance(boxPlayer?.SeasonStats),
                            RosterId = baseballRosterPlayer?.Id ?? string.Empty,
                            RosterName = "mlb",
                            HasRosterMapping = baseballRosterPlayer != null,
                        };
                        result.Add(player);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Matching is case-insensitive, because the input is upper-cased first. For example, "b"
        /// and "Both" both give "Switch".
        /// </summary>
        public static string GetHandedness(string hand)
        {
            switch (hand?.ToUpper())
            {
                case "L":
                case "LEFT":
                    return "Left";
                case "R":
                case "RIGHT":
                    return "Right";
                case "S":
                case "SWITCH":
                case "B":
                case "BOTH":
                    return "Switch";
                default:
                    // Null, empty or unrecognised input gives the shared null placeholder from
                    // FormattingManager.
                    return FormattingManager.Instance.NullValuePlaceholder;
            }
        }

        /// <summary>
        /// Looks a player up in the "mlb" roster by provider "MlbApi" and the feed's player id.
        /// </summary>
        private static BaseballRosterPlayer GetRosterMapping(string id) => RosterManager.Instance.GetPlayerFromProvider<BaseballRosterPlayer>("mlb", "MlbApi", id);
    }
}
