/*
 * A team context where every field index binds to the team chosen by TeamIndex and the
 * usePreferredTeam setting. Token prefixes and variables come unchanged from TeamContext.
 */
using System;
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Utilities;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    public class GameTeamContext : TeamContext
    {
        public GameTeamContext(BasketballPageService pageService, BasketballDataService dataService, 
            Int32 teamIndex, Boolean usePreferredTeam) 
            : base(pageService, dataService, teamIndex, usePreferredTeam)
        {
        }

        public override IEnumerable<Object> GetFieldEntities(Int32 fieldIndex)
        {
            return CreateEntityList(GetTeamByIndex(TeamIndex));
        }
    }
}
