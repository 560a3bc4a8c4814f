using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TVGraphics.Tokens;
using static SportsDataInterface.Domain.PageServices.BasePageProcessor;

namespace SportsDataInterface.Domain.PageServices
{
    /// <summary>
    /// Asynchronous request page processor that handles normal and linked pages.
    /// </summary>
    public class RequestPageProcessor : BasePageProcessor, IRequestPageProcessor
    {
        /// <summary>
        /// Asynchronously executes the matching request and linked pages for the
        /// supplied page number.
        /// </summary>
        /// <param name="pageNumber">Page number to be processed.</param>
        /// <returns>Results of the request page.</returns>
        public async Task<RequestPageProcessorResult> ProcessAsync(string pageNumber)
        {
            // Live inserts are excluded. The query is deferred, so each enumeration re-reads the
            // project's folders.
            var pages = ProjectManager.ProjectContainer.PageFolders
                .SelectMany(x => x.Pages)
                .Where(x => x.Type == PageType.Request || x.Type == PageType.Linked);

            return await ProcessPagesAsync(pages, pageNumber);
        }

        /// <summary>
        /// Processes one or more request or linked pages for the supplied page number.
        /// </summary>
        /// <param name="pageNumber">Page number to be process, any pages that match the
        /// mask and range will be executed.</param>
        /// <param name="pages">Enumeration of request and/or linked pages.</param>
        /// <returns>Results of the request page.</returns>
        public async Task<RequestPageProcessorResult> ProcessAsync(Page page, string pageNumber)
        {
            // The page's type is not checked; any single page is processed.
            return await ProcessPagesAsync(new Page[] { page }, pageNumber);
        }

        private async Task<RequestPageProcessorResult> ProcessPagesAsync(IEnumerable<Page> pages, string pageNumber)
        {
            // Tokenizers are built once and shared by every page in this run.
            var tokenizers = GetTokenizers(null);
            var result = new RequestPageProcessorResult();

            IsBusy = GetIsBusy(pages);

            // Pages run one at a time in folder order, all writing into the same result.
            foreach (var page in pages)
            {
                await ProcessPageAsync(result, tokenizers, page, pageNumber);
            }

            IsBusy = false;

            return result;        
        }
    }
}
