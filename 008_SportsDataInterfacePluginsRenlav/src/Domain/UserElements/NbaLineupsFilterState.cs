/*
 * Basketball lineups filter state that passes its page service and user element to the base and
 * supplies a fixed report service id.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Sports.Basketball.UserElements;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Plugins.RenlavanNba.Domain.UserElements
{
    public class NbaLineupsFilterState : BasketballLineupsFilterState
    {
        public NbaLineupsFilterState(IPageService pageService, UserElement userElement) : base(pageService, userElement)
        {
        }

        /// <summary>
        /// The player and team filter states return the same id.
        /// </summary>
        public override string ReportServiceId => "76ace08f-fb87-4814-8708-3ae2f8d57e03";
    }
}
