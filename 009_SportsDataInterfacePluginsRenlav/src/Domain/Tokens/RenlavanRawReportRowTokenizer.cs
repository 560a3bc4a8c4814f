/*
 * Presents the same report result and row as a plain ReportRowTokenizer, so its cells skip the
 * sport-specific GetCellValue overrides.
 */
using SportsDataInterface.Domain.Tokens;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Tokens
{
    public class RenlavanRawReportRowTokenizer : ReportRowTokenizer
    {
        public RenlavanRawReportRowTokenizer(RenlavanReportRowTokenizer tokenizer) : base(tokenizer.ReportResult, tokenizer.ReportRow)
        {
        }
    }
}
