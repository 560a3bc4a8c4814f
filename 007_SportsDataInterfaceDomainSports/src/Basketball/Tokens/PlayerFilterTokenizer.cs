/*
 * Builds the player tokenizer used by the shared player filter. It does this only when the current
 * page's data service is the basketball one and it has a current game with both teams set. In
 * every other case it returns null.
 */
using System.Linq;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class PlayerFilterTokenizer : BasePlayerFilterTokenizer
    {
        public PlayerFilterTokenizer(UserElement userElement) : base(userElement)
        {
        }

        protected override BasePlayerTokenizer GetPlayerTokenizer(IPlayer player)
        {
            if (State?.PageService?.DataService is BasketballDataService dataService)
            {
                GameData gameData = dataService?.CurrentGameData;
                if (gameData != null)
                {
                    if (gameData.AwayTeam != null && gameData.HomeTeam != null)
                    {
                        Team[] teams = { gameData.AwayTeam, gameData.HomeTeam };

                        // The away team is checked before the home team, so a player whose Id is
                        // on both rosters is tied to the away team. If neither roster holds the
                        // Id, the method returns null.
                        Team team = teams.FirstOrDefault(t => t.Players.Any(p => p.Id == player.Id));
                        if (team != null)
                        {
                            return new PlayerTokenizer(gameData, player as Player, team);
                        }
                    }
                }
            }

            return null;
        }
    }
}
