/*
 * Turns an API team record into a TeamStandings entry, taking identity fields from the local
 * roster mapping when one exists. Missing numbers become 0 and a missing streak becomes an empty
 * string.
 */
using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Common.Managers;

namespace SportsDataInterface.Plugins.RenlavanMlb.Infrastructure.Factories
{
    public static class TeamStandingsFactory
    {
        public static TeamStandings Create(TeamDetailed apiTeam)
        {
            // The same "mlb"/"RenlavanApi" lookup as TeamFactory. A null result leaves the API's
            // own name, abbreviation and market in place.
            var roster = RosterManager.Instance.GetTeamFromProvider<BaseballRosterTeam>("mlb", "RenlavanApi", apiTeam.Id);
            var teamMetadata = new TeamMetadata
            {
                Id = roster?.Id ?? apiTeam.Id,
                Name = roster?.Nickname ?? apiTeam.Name,
                Alias = roster?.CityCode ?? apiTeam.Abbr,
                Market = roster?.Hometown ?? apiTeam.Market
            };

            // Missing wins, losses, division rank or league rank default to 0. For example, a team
            // with no Rank object gets 0 for both ranks.
            var mlbTeamStanding = new TeamStandings
            {
                Metadata = teamMetadata,
                Wins = apiTeam.Win ?? 0,
                Losses = apiTeam.Loss ?? 0,
                DivisionRank = apiTeam.Rank?.Division ?? 0,
                ConferenceRank = apiTeam.Rank?.League ?? 0,
                Streak = apiTeam.Streak ?? "",
            };
            mlbTeamStanding.RosterName = "mlb";
            // An unmapped team gets an empty RosterId and HasRosterMapping set to false, while
            // SourceId always keeps the API id.
            mlbTeamStanding.RosterId = roster?.Id ?? "";
            mlbTeamStanding.SourceId = apiTeam.Id;
            mlbTeamStanding.SourceName = "RenlavanApi";
            mlbTeamStanding.HasRosterMapping = roster != null;
            return mlbTeamStanding;
        }
    }
}
