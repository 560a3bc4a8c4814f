/*
 * Answers a request by asking the resolved IRequestPageProcessor for the request's page number and
 * turning each returned key/value pair into a tab value. Returns null when no processor resolves
 * or the results are null or empty. The manager skips a null response and moves on to its next
 * handler.
 */
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace SportsDataInterface.Domain.CgServices
{
    public class PageCgHandler : ICgHandler
    {
        public async Task<CgResponse> GetResponseAsync(CgRequest request)
        {
            LogManager.Instance.LogMessage("cg", nameof(PageCgHandler), $"Working...");

            IRequestPageProcessor pageProcessor = DependencyManager.Instance.ResolveInstance<IRequestPageProcessor>();
            if (pageProcessor != null)
            {
                var results = await pageProcessor.ProcessAsync(request.PageNumber);
                if (results != null && results.Count > 0)
                {
                    LogManager.Instance.LogMessage("cg", nameof(PageCgHandler), $"Matching page(s) found: {request.PageNumber}");

                    // This lazy Select runs once, when the CgResponse constructor copies the
                    // values.
                    var tabValues = results.Select(x => new CgTabValue(x.Key, x.Value));

                    return new CgResponse(request, tabValues);
                }
            }

            LogManager.Instance.LogMessage("cg", nameof(PageCgHandler), $"No matching page(s) found: {request.PageNumber}");

            return null;
        }
    }
}
