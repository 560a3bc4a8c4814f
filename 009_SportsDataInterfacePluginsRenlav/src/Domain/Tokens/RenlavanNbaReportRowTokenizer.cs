/*
 * Formats one cell of a basketball report row. A stat format on the column's mapping takes
 * priority and goes through the basketball formatting manager. Otherwise the generic numeric
 * format names are applied. When there is no mapping, no handled format, or the text does not
 * parse, the base text is returned unchanged.
 */
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Sports.Basketball.Configuration;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Tokens
{
    public class RenlavanNbaReportRowTokenizer : RenlavanReportRowTokenizer
    {
        public RenlavanNbaReportRowTokenizer(RenlavanReportTokenizer parent, ReportResult reportResult, ReportRow reportRow) : base(parent, reportResult, reportRow)
        {
        }

        protected override string GetCellValue(ReportColumn column)
        {
            // Primary report row outputs Renlavan data
            string rawValue = base.GetCellValue(column);

            var mapping = Parent.ColumnMapper.GetMappingById(column.Id);

            // Custom Mapping
            if (mapping != null)
            {
                // The stat format wins over Format whenever the text parses as a number.
                if (!string.IsNullOrEmpty(mapping.StatFormat))
                {
                    // If parsing fails here, the Format switch below re-parses the same text and
                    // fails the same way, so numeric formats fall back to the raw text.
                    if (double.TryParse(rawValue, out double numRawValue))
                    {
                        return BasketballFormattingManager.Instance.FormatStat(mapping.StatFormat, numRawValue);
                    }
                }

                switch (mapping.Format)
                {
                    case "number0":
                    case "number1":
                    case "number2":
                    case "number3":
                    case "percentage":
                    case "noLeading0":
                        // Uses the same format names as the baseball row tokenizer. For example,
                        // "percentage" turns 0.456 into "45.6%".
                        if (double.TryParse(rawValue, out double numRawValue))
                        {
                            switch (mapping.Format)
                            {
                                case "number0": return numRawValue.ToString("0");
                                case "number1": return numRawValue.ToString("0.0");
                                case "number2": return numRawValue.ToString("0.00");
                                case "number3": return numRawValue.ToString("0.000");
                                case "percentage": return numRawValue.ToString("0.0%");
                                // Values below 1 lose their leading zero, so 0.5 becomes ".500".
                                // Larger values keep their integer digits, so 1.5 becomes "1.500".
                                case "noLeading0": return numRawValue.ToString("#.000");
                            }
                        }
                        break;
                    default:
                        // Default to Renlavan data if no match
                        break;
                }                
            }

            // Default to Renlavan data if no match
            return rawValue;
        }
    }
}
