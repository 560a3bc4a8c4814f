/*
 * Supplies the shared team filter tokenizer with a basketball team tokenizer tied to the game
 * currently held by the page's basketball data service.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Basketball.Configuration;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Domain.Sports.Common.Configuration;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class TeamFilterTokenizer : BaseTeamFilterTokenizer
    {
        #region Constructors

        public TeamFilterTokenizer(UserElement userElement) : base(userElement)
        {
        }

        #endregion Constructors

        #region Methods

        protected override BaseTeamTokenizer GetTeamTokenizer(ITeam team)
        {
            // A tokenizer is made only when the page's data service is a BasketballDataService. A
            // null State, PageService or DataService, or any other service type, falls through to
            // null.
            if ((State?.PageService?.DataService as BasketballDataService) is BasketballDataService basketballDataService)
            {
                // Without current game data no tokenizer is made. The team is cast with as, so an
                // ITeam that is not a basketball Team reaches the constructor as null.
                if (basketballDataService?.CurrentGameData is GameData currentGameData)
                {
                    return new TeamInGameTokenizer(currentGameData, team as Team);
                }
            }

            return null;
        }

        #endregion Methods
    }
}
