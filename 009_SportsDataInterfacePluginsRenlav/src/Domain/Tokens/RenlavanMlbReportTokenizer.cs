/*
 * Baseball variant of the report tokenizer. It supplies the shared baseball column mapper and the
 * "mlb" roster name, which the base and source tokenizers use for roster lookups. It also creates
 * baseball row tokenizers, so the data, row and sources tokens all yield rows that get the innings
 * and date formatting.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Domain.Tokens;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Mapping;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Tokens
{
    public class RenlavanMlbReportTokenizer : RenlavanReportTokenizer
    {
        public RenlavanMlbReportTokenizer(ReportResult reportResult, Page page, IEnumerable<object> contextEntities, int index) :
            base(reportResult, page, contextEntities, index)
        {
        }

        public override ColumnMapper ColumnMapper
        {
            get { return MlbColumnMapper.Instance; }
        }

        public override string RosterName
        {
            get { return "mlb"; }
        }

        /// <summary>
        /// Every row the base tokenizer and the source tokenizer hand out is built here.
        /// </summary>
        public override ReportRowTokenizer GetRowTokenizer(ReportResult reportResult, ReportRow row) => new RenlavanMlbReportRowTokenizer(this, reportResult, row);
    }
}
