/*
 * Delegate that produces context data for a page from a page-number match.
 */
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.PageServices
{
    public delegate PageContextData PageContextDataCallback(Page page, PageNumberMatch match);
}
