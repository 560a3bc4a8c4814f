/*
 * Turns standings records from two feeds into TeamStandings, matching each record to a roster team
 * by provider key and source id. Metadata prefers roster values and falls back to feed values or
 * empty strings, and the roster id is empty when no mapping exists. Only the first overload fills
 * in the last-ten-games figures.
 */
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Metadata;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Common.Managers;
using ApiWrapper.Entities.NgssApi.Nba.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;

namespace SportsDataInterface.Plugins.RenlavanNba.Infrastructure.Factories
{
    public static class TeamStandingsFactory
    {
        /// <summary>
        /// Wins and losses are copied from the feed. Each rank becomes 0 when CalcRank or that rank
        /// is missing.
        /// </summary>
        public static TeamStandings Create(string rosterName, TeamPerformance apiTeam)
        {
            var provider = "RenlavanApi";
            var rosterTeam = RosterManager.Instance.GetTeamFromProvider<BasketballRosterTeam>(rosterName, provider, apiTeam.Id);

            int last10wins = 0, last10Losses = 0;
            if (apiTeam?.Records != null)
            {
                // Only the first record typed "last_10" is used. Without such a record both counts
                // stay 0, and a record with 7 wins and null losses gives 7-0.
                var rec = apiTeam.Records.Find(x => x.RecordType == "last_10");

                if (rec != null)
                {
                    last10wins = rec.Wins ?? 0;
                    last10Losses = rec.Losses ?? 0;
                }
            }

            // Market comes only from the roster and is empty when the team is unmapped, because
            // this overload reads no market from the feed.
            var standings = new TeamStandings
            {
                Wins = apiTeam.Wins,
                Losses = apiTeam.Losses,
                LeagueRank = apiTeam.CalcRank?.LeagueRank ?? 0,
                DivisionRank = apiTeam.CalcRank?.DivRank ?? 0,
                ConferenceRank = apiTeam.CalcRank?.ConfRank ?? 0,
                LastTenLosses = last10Losses,
                LastTenWins = last10wins,
                Metadata = new TeamMetadata
                {
                    Id = rosterTeam?.Id ?? apiTeam.Id,
                    Name = rosterTeam?.Nickname ?? apiTeam.Name,
                    Market = rosterTeam?.Hometown ?? "",
                    Alias = rosterTeam?.CityCode ?? apiTeam.Alias
                },
                RosterName = rosterName,
                RosterId = rosterTeam?.Id ?? "",
                SourceId = apiTeam.Id,
                SourceName = "RenlavanApi",
                HasRosterMapping = rosterTeam != null
            };

            return standings;
        }

        /// <summary>
        /// Copies the three ranks directly from the record, which has no record list, so the
        /// last-ten values are not set.
        /// </summary>
        public static TeamStandings Create(string rosterName, ApiWrapper.Entities.NgssApi.Nba.ApiEntities.Standings apiTeam)
        {
            var provider = "Ngss";
            var rosterTeam = RosterManager.Instance.GetTeamFromProvider<BasketballRosterTeam>(rosterName, provider, apiTeam.TeamId.ToString());

            // An unmapped team gets an empty name and market, and its alias falls back to the
            // record's LeagueCode.
            var standings = new TeamStandings
            {
                Wins = apiTeam.Wins,
                Losses = apiTeam.Losses,
                LeagueRank = apiTeam.LeagueRank,
                DivisionRank = apiTeam.DivisionRank,
                ConferenceRank = apiTeam.ConferenceRank,
                Metadata = new TeamMetadata
                {
                    Id = rosterTeam?.Id ?? apiTeam.TeamId.ToString(),
                    Name = rosterTeam?.Nickname ?? "",
                    Market = rosterTeam?.Hometown ?? string.Empty,
                    Alias = rosterTeam?.CityCode ?? apiTeam.LeagueCode
                },
                RosterName = rosterName,
                RosterId = rosterTeam?.Id ?? "",
                SourceId = apiTeam.TeamId.ToString(),
                SourceName = "Ngss",
                HasRosterMapping = rosterTeam != null
            };

            return standings;
        }
    }
}
