/*
 * Page processor that runs a live insert page and returns its result asynchronously.
 */
using SportsDataInterface.Domain.Projects;
using System.Threading.Tasks;

namespace SportsDataInterface.Domain.PageServices
{
    public interface ILiveInsertProcessor : IPageProcessor
    {
        Task<LiveInsertProcessorResult> ProcessAsync(Page page);
    }
}
