/*
 * Game team page context whose fields all resolve to the selected team; its variables and token
 * prefixes are those of TeamContext.
 */
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    public class GameTeamContext : TeamContext
    {
        public GameTeamContext(BaseballPageService pageService, BaseballDataService dataService, int teamIndex, bool usePreferredTeam)
            : base(pageService, dataService, teamIndex, usePreferredTeam)
        {
        }

        #region Methods: Overrides

        public override IEnumerable<object> GetFieldEntities(int fieldIndex) => CreateEntityList(GetTeamByIndex(TeamIndex));

        #endregion
    }
}
