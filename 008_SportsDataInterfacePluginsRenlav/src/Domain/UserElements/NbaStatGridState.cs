/*
 * Stat grid state that forwards its page service and user element to the base and adds no
 * overrides of its own.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Sports.Basketball.UserElements;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Plugins.RenlavanNba.Domain.UserElements
{
    public class NbaStatGridState : BasketballStatGridState
    {
        public NbaStatGridState(IPageService pageService, UserElement userElement) : base(pageService, userElement)
        {
        }
    }
}
