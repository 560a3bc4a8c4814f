/*
 * Resolves a player chosen in a baseball player filter to a PlayerTokenizer bound to the current
 * game and to the team whose roster holds that player.
 */
using System.Linq;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Services;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Services;
using SportsDataInterface.Domain.Sports.Common.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
    public class PlayerFilterTokenizer : BasePlayerFilterTokenizer
    {
        public PlayerFilterTokenizer(UserElement userElement) : base(userElement)
        {
        }

        protected override BasePlayerTokenizer GetPlayerTokenizer(IPlayer player)
        {
            // Returns null unless the data service is a BaseballDataService with current game data
            // and both teams set; the away team is checked first, so a player id found on both
            // rosters is given the away team.
            if ((State?.PageService?.DataService as BaseballDataService)?.CurrentGameData is GameData gameData && gameData.AwayTeam != null && gameData.HomeTeam != null)
            {
                var teams = new Team[] { gameData.AwayTeam, gameData.HomeTeam };
                if (teams.FirstOrDefault(t => t.Players.Any(p => p.Id == player.Id)) is Team team)
                {
                    return new PlayerTokenizer(gameData, player as Player, team);
                }
            }
            return null;
        }
    }
}
