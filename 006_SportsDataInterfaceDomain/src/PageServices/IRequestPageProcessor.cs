/*
 * Processes a request page for a page number, either for a given page or from the page number
 * alone.
 */
using SportsDataInterface.Domain.Projects;
using System.Threading.Tasks;

namespace SportsDataInterface.Domain.PageServices
{
    public interface IRequestPageProcessor : IPageProcessor
    {
        Task<RequestPageProcessorResult> ProcessAsync(Page page, string pageNumber);

        Task<RequestPageProcessorResult> ProcessAsync(string pageNumber);
    }
}
