/*
 * Indexes a page's report filter sources by their user element name. A source token picks the
 * first source whose element carries that name and wraps it in a source tokenizer that shares this
 * report result and parent. The element list gives every name in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Domain.Tokens;
using SportsDataInterface.Domain.UserElements;
using TVGraphics.Tokens;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Tokens
{
    public class RenlavanReportSourcesTokenizer : BaseTokenizer
    {
        public RenlavanReportSourcesTokenizer(ReportResult reportResult, IEnumerable<IReportFilterSource> sources, RenlavanReportTokenizer parent)
        {
            ReportResult = reportResult;
            Sources = sources;
            Parent = parent;
        }

        public ReportResult ReportResult { get; }
        public IEnumerable<IReportFilterSource> Sources { get; }
        public RenlavanReportTokenizer Parent { get; }

        [TokenArray("source", "(?'name'.+)", TokenType.String)]
        public RenlavanReportSourceTokenizer GetSource(Match match)
		{
			string name = match.Groups["name"].Value;
            // When nothing matches, a null source is passed on. The source tokenizer then returns
            // null rows instead of failing.
            return new RenlavanReportSourceTokenizer(this.ReportResult, this.Sources.FirstOrDefault(x => x.UserElement.Name == name), this.Parent);
		}

		[TokenArrayElements("source")]
		public IEnumerable<string> GetSourceElements()
		{
			// A null Sources collection gives a null list. Each source must have a non-null
			// UserElement for the projection to succeed.
			return this.Sources?.Select(x => x.UserElement.Name);
		}
    }
}
