/*
 * Assembles a domain Team for one side of a game feed. It uses roster data where a mapping exists
 * and feed data otherwise. After the metadata it adds the season record, per-inning line scores
 * and left on base. It then builds players, then the lineup, and only after the players have been
 * built does it resolve the probable and current pitchers against them. That order matters,
 * because the pitcher lookups search team.Players.
 */
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.Responses;
using Team = SportsDataInterface.Domain.Sports.Baseball.Entities.Team;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.Infrastructure.Factories
{
    public static class TeamFactory
    {
        public static Team CreateTeam(GameFeed gameFeed, string teamId)
        {
            // A null teamId gives a metadata Id of "0", while SourceId stays null.
            var teamMetadata = new TeamMetadata { Id = teamId ?? "0" };
            var team = new Team
            {
                SourceId = teamId,
                SourceName = "MlbApi",
                Metadata = teamMetadata
            };
            // When the feed has no matching team, the early return gives a Team with only ids and
            // source name: no players, no lineup and no inning scores.
            var gameFeedTeam = ApiHelpers.GetTeam(gameFeed, teamId);
            if (gameFeedTeam == null)
                return team;

            // The roster lookup decides the Id, Alias, Market and Name of the metadata, each
            // falling back to the feed team's value.
            var baseballRosterTeam = GetRosterMapping(teamId);
            teamMetadata.Id = baseballRosterTeam?.Id ?? teamId;
            teamMetadata.Alias = baseballRosterTeam?.CityCode ?? gameFeedTeam.Abbreviation;
            teamMetadata.Market = baseballRosterTeam?.Hometown ?? gameFeedTeam.FranchiseName;
            teamMetadata.Name = baseballRosterTeam?.Nickname ?? gameFeedTeam.TeamName;
            // CurrentInning is null when there is no linescore. Comparing against null in the loop
            // is false, so no inning scores are added.
            int? currentInning = gameFeed?.LiveData?.Linescore?.CurrentInning;
            team.ScoresByInning = new List<Score>();
            team.Wins = gameFeedTeam.Record.Wins;
            team.Losses = gameFeedTeam.Record.Losses;
            // Innings are 1-based. For example, with currentInning 3 the loop asks for innings 1,
            // 2 and 3, and any inning with no linescore data is skipped.
            for (int i = 0; i < currentInning; i++)
            {
                var inningScore = ApiHelpers.GetLinescoreTeam(gameFeed, teamId, i+1);
                if (inningScore != null)
                {
                    var score = new Score
                    {
                        InningNumber = i + 1,
                        Runs = inningScore.Runs,
                        Hits = inningScore.Hits,
                        Errors = inningScore.Errors,
                        LeftOnBase = inningScore.LeftOnBase
                    };
                    team.ScoresByInning.Add(score);
                }

            }
            // Passes inning 0 instead of a real inning number. The LeftOnBase it returns, or 0
            // when there is none, becomes the team's LeftOnBase.
            team.LeftOnBase = ApiHelpers.GetLinescoreTeam(gameFeed, teamId, 0)?.LeftOnBase ?? 0;
            team.RosterName = "mlb";
            team.RosterId = baseballRosterTeam?.Id ?? string.Empty;
            team.SourceName = "MlbApi";
            team.SourceId = teamId;
            team.HasRosterMapping = baseballRosterTeam != null;

            // Players are built before the lineup and before the pitcher lookups below, which
            // search this list by SourceId.
            team.Players = PlayerFactory.CreatePlayers(gameFeed, teamMetadata, team);
            team.Lineup = LineupFactory.CreateLineup(gameFeed, team);

            // CurrentPitcher is cleared first and set only when the feed names a current pitcher.
            // If that pitcher is not in Players, FirstOrDefault leaves it null.
            team.CurrentPitcher = null;
            var gameFeed_probablePitcher = ApiHelpers.GetProbablePitcher(gameFeed, teamId);
            if (gameFeed_probablePitcher != null)
            {
                // ProbablePitcher stays unset when the feed names none, and it is null when the
                // named pitcher is not among the built players.
                team.ProbablePitcher = team.Players.FirstOrDefault(x => x.SourceId == gameFeed_probablePitcher.Id);
            }
            var currentPitcher = ApiHelpers.GetCurrentPitcher(gameFeed, teamId);
            if (currentPitcher != null)
            {
                team.CurrentPitcher = team.Players.FirstOrDefault(x => x.SourceId == currentPitcher.Id);
            }

            return team;
        }

        private static BaseballRosterTeam GetRosterMapping(string id) => RosterManager.Instance.GetTeamFromProvider<BaseballRosterTeam>("mlb", "MlbApi", id);
    }
}
