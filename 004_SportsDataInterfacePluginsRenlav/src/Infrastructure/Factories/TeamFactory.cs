/*
 * Builds a baseball Team from one team in a game summary response, preferring the local roster
 * mapping for identity fields. It merges players from three sources: the game's player list, the
 * API roster, and the locally mapped roster. It then picks the current pitcher and finally builds
 * the lineup from the assembled team.
 */
using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Mlb.Responses;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata;
using SportsDataInterface.Domain.Sports.Common.Managers;
using System.Collections.Generic;
using System.Linq;
using Player = SportsDataInterface.Domain.Sports.Baseball.Entities.Player;
using Team = SportsDataInterface.Domain.Sports.Baseball.Entities.Team;

namespace SportsDataInterface.Plugins.RenlavanMlb.Infrastructure.Factories
{
    internal static class TeamFactory
    {
        internal static Team Create(GameExtendedSummary gameExtendedSummary, ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities.Team gameSummaryTeam)
        {
            // The lookup uses the "mlb" roster and the "RenlavanApi" provider with the API team
            // id. A null result means the team has no local mapping.
            var roster = RosterManager.Instance.GetTeamFromProvider<BaseballRosterTeam>("mlb", "RenlavanApi", gameSummaryTeam.Id);
            // Each field takes the roster value when there is one and falls back to the API value
            // otherwise. For example, a mapped team shows its roster Nickname instead of the API
            // Name.
            var teamMetadata = new TeamMetadata
            {
                Id = roster?.Id ?? gameSummaryTeam.Id,
                Name = roster?.Nickname ?? gameSummaryTeam.Name,
                Alias = roster?.CityCode ?? gameSummaryTeam.Abbr,
                Market = roster?.Hometown ?? gameSummaryTeam.Market
            };

            var gameTeam = new Team
            {
                Metadata = teamMetadata,
                LeftOnBase = gameSummaryTeam.Statistics?.Hitting?.Overall?.TeamLob ?? 0,
                ScoresByInning = gameSummaryTeam.Scoring?.Select(inningScoring => new Score
                {
                    InningNumber = int.TryParse(inningScoring.Number.ToString(), out int result) ? result : null,
                    Runs = inningScoring.Runs.Value,
                    Hits = inningScoring.Hits.Value,
                    Errors = inningScoring.Errors.Value
                }).ToList() ?? new List<Score>(),
                RosterName = "mlb",
                RosterId = roster?.Id ?? string.Empty,
                SourceName = "RenlavanApi",
                SourceId = gameSummaryTeam?.Id,
                HasRosterMapping = roster != null,
                Wins = gameSummaryTeam?.Win ?? 0,
                Losses = gameSummaryTeam?.Loss ?? 0
            };

            // Players from the game's player list come first and take precedence. A missing list
            // gives an empty list.
            var players = gameSummaryTeam.Players?.Select((x => PlayerFactory.CreatePlayer(x, teamMetadata))).ToList() ?? new List<Player>();
            // Keeps only API roster entries whose SourceId is absent from the game players. For
            // example, if the game has players A and B and the roster has B and C, only C is
            // added.
            var uniquePlayers = (gameSummaryTeam.Roster?.Select((x => PlayerFactory.CreatePlayer(x, teamMetadata))).ToList() ?? new List<Player>()).Where(x => players.All(y => y.SourceId != x.SourceId));

            var allPlayers = players.Concat(uniquePlayers).ToList();
            // The set collects the internal Id rather than the SourceId, because it is checked
            // against the Ids of the local roster players below.
            var allPlayerIds = new HashSet<string>();
            allPlayers.ForEach((x => allPlayerIds.Add(x.Id)));

            if (roster != null)
            {
                foreach (var rosterPlayer in roster.Players)
                {
                    // Local roster players with no jersey number are skipped. Those with a number
                    // are added only if their Id is not already present.
                    if (string.IsNullOrEmpty(rosterPlayer.JerseyNumber))
                        continue;
                    if (!allPlayerIds.Contains(rosterPlayer.Id))
                    {
                        allPlayers.Add(PlayerFactory.CreatePlayer(rosterPlayer, teamMetadata));
                    }
                }
            }

            gameTeam.Players = allPlayers;

            // The probable pitcher is matched by SourceId first. Any player flagged
            // IsCurrentlyPitching then overrides it, so a live pitcher wins over the probable one.
            gameTeam.CurrentPitcher = null;
            if (gameSummaryTeam.ProbablePitcher?.Id != null)
            {
                gameTeam.CurrentPitcher = gameTeam.Players.FirstOrDefault((x => x.SourceId == gameSummaryTeam.ProbablePitcher.Id));
            }

            if (gameTeam.Players.Any((x => x.IsCurrentlyPitching)))
            {
                gameTeam.CurrentPitcher = gameTeam.Players.FirstOrDefault((x => x.IsCurrentlyPitching));
            }
            // The lineup is built last because LineupFactory is given the team after its players
            // and current pitcher are already set.
            gameTeam.Lineup = LineupFactory.Create(gameExtendedSummary, gameSummaryTeam, gameTeam);
            return gameTeam;
        }
    }
}
