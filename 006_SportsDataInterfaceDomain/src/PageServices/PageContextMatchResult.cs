namespace SportsDataInterface.Domain.PageServices
{
    /// <summary>
    /// Returned by IPageService.GetPageContextData(), and indicates the page context
    /// of a page number that was processed. The page service may process linked pages,
    /// and return a PageContextData, it will indicate the context whether it was the
    /// base page or a linked page.
    /// </summary>
    public class PageContextMatchResult
    {
        /// <summary>
        /// For a linked page, Match describes the base request page's remembered number rather than
        /// the linked number that was requested.
        /// </summary>
        public PageContextMatchResult(PageContextData contextData, PageNumberMatch match)
        {
            ContextData = contextData;
            Match = match;
        }

        public PageContextData ContextData { get; }

        public PageNumberMatch Match { get; }
    }
}
