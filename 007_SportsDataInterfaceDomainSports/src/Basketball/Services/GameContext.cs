/*
 * A game-level context that gives "currentgame" as the token prefix for every field index and
 * takes all other behaviour from BasketballContext.
 */
using System;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    public class GameContext : BasketballContext
    {
        public GameContext(BasketballPageService pageService, BasketballDataService dataService) 
            : base(pageService, dataService)
        {
        }

        public override string GetTokenPrefix(Int32 fieldIndex)
        {
            return "currentgame";
        }
    }
}
