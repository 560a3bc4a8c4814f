/*
 * Exposes a page and a requested page number as tokens: name, number, context, service and type.
 * An index and a block are derived by matching the number against the page's block size and range
 * masks through PageNumberHelper. Index and Block are computed once in the constructor, while the
 * other tokens read the page each time they are asked.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.PageServices;
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Tokens
{
    /// <summary>
    /// Defines the PageTokenizer class.
    /// </summary>
    public class PageTokenizer : BaseTokenizer
    {
        #region Properties

        /// <summary>
        /// Stays "0", and Block stays empty, when the page or its properties are missing, because
        /// the constructor returns before any matching.
        /// </summary>
        [TokenValue("index")]
        public string Index { get; private set; } = "0";

        [TokenValue("block")]
        public string Block { get; private set; } = String.Empty;

        #endregion

        #region Constructor

        public PageTokenizer(Page page, string pageNumber)
        {
            this.Page = page;
            this.PageNumber = pageNumber;

            if (page == null || page.Properties == null)
                return;

            int blockSize = page.Properties.BlockSize;
            // Only the mask string of each range mask is passed to the matcher.
            var masks = page.Properties.PageRangeMasks.Select(x => x.Mask);

            PageNumberMatch match = PageNumberHelper.Match(pageNumber, blockSize, masks);
            this.Index = match.Index.ToString();
            this.Block = match.Block;
        }

        #endregion

        #region Properties

        public Page Page { get; }

        [TokenValue("name")]
        public string Name { get { return this.Page?.Name; } }

        [TokenValue("number")]
        public string PageNumber { get; }

        [TokenValue("context")]
        public string Context { get { return this.Page?.Context?.Name; } }

        [TokenValue("service")]
        public string Service { get { return this.Page?.Context?.ServiceName; } }

        /// <summary>
        /// Converts Page.Type with ToString; with no page the token is null.
        /// </summary>
        [TokenValue("type")]
        public string Type { get { return this.Page?.Type.ToString(); } }

        #endregion
    }
}
