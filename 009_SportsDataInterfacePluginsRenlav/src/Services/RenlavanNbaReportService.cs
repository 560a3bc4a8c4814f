/*
 * Plugs the NBA variant of the Renlavan report service into the base class. It supplies the Id the
 * NBA runner looks up, the editor and filter editor, a tokenizer per call and the NBA column
 * mapper. It also overrides how a season year is computed.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Mapping;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Tokens;
using SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.Views;
using System;
using System.Collections.Generic;
using TVGraphics.Tokens;

namespace SportsDataInterface.Plugins.RenlavanReports.Services
{
    public class RenlavanNbaReportService : RenlavanReportService
    {
        public RenlavanNbaReportService(IRenlavanReportsSettingsManager settingsManager)
            : base(settingsManager)
        {
        }

        /// <summary>
        /// RenlavanNbaReportRunner looks this service up by this exact Id.
        /// </summary>
        public override string Id => "76ace08f-fb87-4814-8708-3ae2f8d57e03";

        public override string Name => "Radar 360 NBA";

        public override Type PropertiesEditorType => typeof(NbaReportEditorControl);

        public override IFilterEditorService FilterEditorService => new NbaFilterEditorService();

        public override Tokenizer GetTokenizer(ReportResult reportResult, Page page, IEnumerable<object> contextEntities, int index)
            => new RenlavanNbaReportTokenizer(reportResult, page, contextEntities, index);

        public override ColumnMapper ColumnMapper => NbaColumnMapper.Instance;

        public override string RosterName => "nba";

        /// <summary>
        /// An NBA season is named by the year it starts in, so before month 9 the current season
        /// began the previous year. Run in month 3 of year N, offset 0 gives N-1 and offset -1
        /// gives N-2; run in month 10, offset 0 gives N.
        /// </summary>
        protected override string GetSeasonYear(int offset)
        {
            int year = DateTime.Now.Year;
            if (DateTime.Now.Month < 9)
            {
                year--;
            }
            return (year + offset).ToString();
        }
    }
}
