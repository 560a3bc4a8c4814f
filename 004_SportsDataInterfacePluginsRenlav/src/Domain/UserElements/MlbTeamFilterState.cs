/*
 * Team filter state for MLB, adding only a fixed report service id on top of the baseball team
 * filter.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Baseball.UserElements;

namespace SportsDataInterface.Plugins.RenlavanMlb.Domain.UserElements
{
    public class MlbTeamFilterState : BaseballTeamFilterState
    {
        public MlbTeamFilterState(IPageService pageService, UserElement userElement) : base(pageService, userElement)
        {
        }

        /// <summary>
        /// The id is identical to the one returned by the player and lineups filter states.
        /// </summary>
        public override string ReportServiceId { get => "bd7e461e-2a2f-4766-92cd-26bee1c7dbfd"; }
    }
}
