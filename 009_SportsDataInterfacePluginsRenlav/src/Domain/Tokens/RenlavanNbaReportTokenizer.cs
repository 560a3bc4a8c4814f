/*
 * Basketball report tokenizer. It supplies the nba column mapper and roster name to the base and
 * creates a basketball row tokenizer for each row it is given.
 */
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Tokens;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Mapping;
using System.Collections.Generic;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Tokens
{
    public class RenlavanNbaReportTokenizer : RenlavanReportTokenizer
    {
        public RenlavanNbaReportTokenizer(ReportResult reportResult, Page page, IEnumerable<object> contextEntities, int index)
            : base(reportResult, page, contextEntities, index)
        {
        }

        public override ColumnMapper ColumnMapper => NbaColumnMapper.Instance;
        public override string RosterName => "nba";

        /// <summary>
        /// Each call builds a new row tokenizer that receives this tokenizer, the result and the
        /// row.
        /// </summary>
        public override ReportRowTokenizer GetRowTokenizer(ReportResult reportResult, ReportRow row) => new RenlavanNbaReportRowTokenizer(this, reportResult, row);
    }
}
