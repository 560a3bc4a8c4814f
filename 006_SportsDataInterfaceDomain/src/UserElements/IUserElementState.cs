/*
 * Pairs a read-only UserElement with an IPageService; IUserElementDataSource extends this
 * interface.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.UserElements
{
	public interface IUserElementState
	{
		UserElement UserElement { get; }
		IPageService PageService { get; }
	}
}
