/*
 * Player filter state for MLB, adding only a fixed report service id on top of the baseball player
 * filter.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Baseball.UserElements;

namespace SportsDataInterface.Plugins.RenlavanMlb.Domain.UserElements
{
    public class MlbPlayerFilterState : BaseballPlayerFilterState
    {
        public MlbPlayerFilterState(IPageService pageService, UserElement userElement) : base(pageService, userElement)
        {
        }


        /// <summary>
        /// This is the same constant that the lineups and team filter states return.
        /// </summary>
        public override string ReportServiceId { get => "bd7e461e-2a2f-4766-92cd-26bee1c7dbfd"; }
    }
}
