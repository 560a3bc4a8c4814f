/*
 * Formats one cell of a baseball report row. It takes the base cell text, looks up the column's
 * mapping through the parent tokenizer's column mapper, and rewrites the text according to the
 * mapping's format name. The text comes back unchanged when there is no mapping, the format name
 * is not handled, or a numeric format cannot parse the text.
 */
using System;
using System.Linq;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Tokens
{
    public class RenlavanMlbReportRowTokenizer : RenlavanReportRowTokenizer
    {
        public RenlavanMlbReportRowTokenizer(RenlavanReportTokenizer parent, ReportResult reportResult, ReportRow reportRow) : base(parent, reportResult, reportRow)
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
                switch (mapping.Format)
                {
                    case "mlbIP":
                        var inningsPitched = 0d;
                        // Reads the raw number as a count of thirds of an inning and writes the
                        // leftover thirds as a tenths digit. For example, 20 gives floor(20 / 3) =
                        // 6 with 20 % 3 = 2 left over, so the result is 6.2. Text that does not
                        // parse leaves the value at 0, which is still passed to the formatter
                        // below.
                        if (double.TryParse(rawValue, out double ipRawValue))
                        {
                            // Negative counts are clamped to 0 so the floor and remainder never go
                            // below zero.
                            ipRawValue = Math.Max(0, ipRawValue);
                            var innings = ipRawValue / 3;
                            var full = Math.Floor(innings);
                            var remaining = ipRawValue % 3;
                            inningsPitched = full + (remaining / 10);
                        }

                        return BaseballFormattingManager.Instance.FormatInningsPitched(inningsPitched);

                    case "dateFullYearNoConvert":
                        // Only strips an exact midnight time suffix. Any other time of day is left
                        // in the text as it is.
                        return rawValue.Replace(" 12:00:00 AM", "");

                    case "dateFullYear":
                    case "datetime":
                    case "date_utc":
                        // Drops the seconds field before the AM/PM marker. For example, "7:05:00
                        // PM" becomes "7:05 PM" and "12:00:00 AM" becomes "12:00 AM".
                        return rawValue
                            .Replace(":00 AM", " AM")
                            .Replace(":00 PM", " PM");

                    case "number0":
                    case "number1":
                    case "number2":
                    case "number3":
                    case "percentage":
                    case "noLeading0":
                        // Parses with the current culture. When parsing fails, the break below
                        // returns the raw text.
                        if (double.TryParse(rawValue, out double numRawValue))
                        {
                            switch (mapping.Format)
                            {
                                case "number0": return numRawValue.ToString("0");
                                case "number1": return numRawValue.ToString("0.0");
                                case "number2": return numRawValue.ToString("0.00");
                                case "number3": return numRawValue.ToString("0.000");
                                // The "%" format multiplies by 100, so 0.456 becomes "45.6%".
                                case "percentage": return numRawValue.ToString("0.0%");
                                // The optional integer digit drops a leading zero. For example,
                                // 0.3456 becomes ".346" and 0 becomes ".000".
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
