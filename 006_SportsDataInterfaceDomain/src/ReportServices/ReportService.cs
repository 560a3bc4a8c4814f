/*
 * Abstract base for report services: every IReportService member is left abstract, so each plugin
 * service supplies its own id, name, editor type, validation, run and tokenizer.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SportsDataInterface.Domain.Projects;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.ReportServices
{
    /// <summary>
    /// Base class of the report services that plugins add to the ReportServiceManager.
    /// </summary>
    public abstract class ReportService : IReportService
    {
        /// <summary>
        /// ReportServiceManager returns the first registered service whose Id equals
        /// Report.ServiceId, so a later service with the same Id is never found.
        /// </summary>
        public abstract string Id { get; }
        public abstract string Name { get; }
        public abstract Type PropertiesEditorType { get; }

        public abstract void EditLinkedReport(ReportExecutionContext context);
        public abstract Task<ReportValidationResult> ValidateReportAsync(Report report);
        public abstract Task<ReportResult> RunReportAsync(ReportExecutionContext context);
        public abstract Tokenizer GetTokenizer(ReportResult reportResult, Page page, IEnumerable<object> contextEntities, int index);
    }
}
