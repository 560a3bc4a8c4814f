/*
 * Plugs the MLB variant of the Renlavan report service into the base class. It supplies the Id the
 * MLB runner looks up, the editor control type, a filter editor, a tokenizer per call and the MLB
 * column mapper. Unlike the NBA service, it keeps the base season-year rule.
 */
using SportsDataInterface.Domain.Configuration;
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
    public class RenlavanMlbReportService : RenlavanReportService
    {
        public RenlavanMlbReportService(IRenlavanReportsSettingsManager settingsManager)
            : base(settingsManager)
        {
        }

        /// <summary>
        /// RenlavanMlbReportRunner looks this service up by this exact Id.
        /// </summary>
        public override string Id => "bd7e461e-2a2f-4766-92cd-26bee1c7dbfd";

        public override string Name => "Radar 360 MLB";

        public override Type PropertiesEditorType => typeof(MlbReportEditorControl);

        /// <summary>
        /// A fresh MlbFilterEditorService is made on each read; that class has no fields, so
        /// nothing carries over between reads.
        /// </summary>
        public override IFilterEditorService FilterEditorService => new MlbFilterEditorService();

        public override Tokenizer GetTokenizer(ReportResult reportResult, Page page, IEnumerable<object> contextEntities, int index)
            => new RenlavanMlbReportTokenizer(reportResult, page, contextEntities, index);

        /// <summary>
        /// One shared mapper instance serves every caller.
        /// </summary>
        public override ColumnMapper ColumnMapper => MlbColumnMapper.Instance;

        public override string RosterName => "mlb";
    }
}
