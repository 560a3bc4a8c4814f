/*
 * Team filter state that forwards its constructor arguments to the base and overrides only the
 * report service id, which it shares with the lineups and player states.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Sports.Basketball.UserElements;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Plugins.RenlavanNba.Domain.UserElements
{
    public class NbaTeamFilterState : BasketballTeamFilterState
    {
        public NbaTeamFilterState(IPageService pageService, UserElement userElement) : base(pageService, userElement)
        {
        }

        public override string ReportServiceId => "76ace08f-fb87-4814-8708-3ae2f8d57e03";
    }
}
