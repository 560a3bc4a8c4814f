/*
 * Turns a play outcome's runner list into the batting team's players standing on first, second and
 * third base. The half-inning code picks the batting team, and each base is filled from the runner
 * whose ending base matches it. That runner's id is then matched against the team's player source
 * ids. An empty Runners is returned when there are no runners or the half is not recognised.
 */
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;
using GameData = SportsDataInterface.Domain.Sports.Baseball.Entities.GameData;
using Team = SportsDataInterface.Domain.Sports.Baseball.Entities.Team;

namespace SportsDataInterface.Plugins.RenlavanMlb.Infrastructure.Factories
{
    public static class RunnersFactory
    {
        public static Runners CreateRunners(List<Runner> outcomeRunners, GameData gameData)
        {
            // With no runner list there is nothing to place, so all three bases stay unset.
            if (outcomeRunners == null)
                return new Runners();

            Team battingTeam;
            string onFirstId;
            string onSecondId;
            string onThirdId;
            // "T" makes the away team the batting side and "B" the home team; any other value,
            // including null, returns an empty Runners before any lookup.
            switch (gameData.CurrentInningHalf)
            {
                case "T":
                    battingTeam = gameData.AwayTeam;
                    break;
                case "B":
                    battingTeam = gameData.HomeTeam;
                    break;
                default:
                    return new Runners();
            }

            // Takes the first runner ending on base 1; with no such runner the id is null. Bases 2
            // and 3 below follow the same rule.
            onFirstId = outcomeRunners
                .Where(r => r.EndingBase == 1)
                .Select(r => r.Id)
                .FirstOrDefault();

            onSecondId = outcomeRunners
                .Where(r => r.EndingBase == 2)
                .Select(r => r.Id)
                .FirstOrDefault();

            onThirdId = outcomeRunners
                .Where(r => r.EndingBase == 3)
                .Select(r => r.Id)
                .FirstOrDefault();


            // Runners are resolved only against the batting team's players, and a base stays null
            // when no player's SourceId matches.
            var onFirst = battingTeam.Players.FirstOrDefault(p => p.SourceId == onFirstId);
            var onSecond = battingTeam.Players.FirstOrDefault(p => p.SourceId == onSecondId);
            var onThird = battingTeam.Players.FirstOrDefault(p => p.SourceId == onThirdId);

            return new Runners
            {
                OnFirst = onFirst,
                OnSecond = onSecond,
                OnThird = onThird
            };
        }
    }

}
