/*
 * Lets tokens reach into a report result. ReportTokenizer offers an array of row tokens named
 * row1, row2 and so on, and each one resolves to a row tokenizer that a subclass builds.
 * ReportRowTokenizer offers one value token per column, found by column name and read from the
 * row's cell at that column's index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SportsDataInterface.Domain.ReportServices;
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Tokens
{
    public abstract class ReportTokenizer : BaseTokenizer
    {
        public ReportResult ReportResult { get; }

        public ReportTokenizer(ReportResult reportResult)
        {
            this.ReportResult = reportResult;
        }

        /// <summary>
        /// Tokens such as "row3" match the pattern. The number is one-based, so row3 maps to index
        /// 2, and row0 or a number past the row count returns null.
        /// </summary>
        [TokenArray("row", "row(?'index'\\d+)", TokenType.Object)]
        public ReportRowTokenizer GetRow(Match match)
        {
            if (this.ReportResult == null)
                return null;

            int index = Convert.ToInt32(match.Groups["index"].Value) - 1;
            // Rows is counted here and walked again with Skip, so each lookup enumerates the
            // sequence more than once.
            if (index < 0 || index >= this.ReportResult.Rows.Count())
                return null;

            var reportRow = this.ReportResult.Rows.Skip(index).First();
            return this.GetRowTokenizer(this.ReportResult, reportRow);
        }

        [TokenArrayElements("row")]
        public IEnumerable<string> GetRowElements()
        {
            if (this.ReportResult == null)
                yield break;

            // Lists at most ten row names even when there are more rows: 25 rows give row1 to
            // row10. GetRow still accepts higher numbers when they are asked for directly.
            int count = Math.Min(10, this.ReportResult.Rows.Count());
            for (int i = 1; i <= count; i++)
                yield return $"row{i}";
        }

        public abstract ReportRowTokenizer GetRowTokenizer(ReportResult reportResult, ReportRow row);
    }

    public abstract class ReportRowTokenizer : BaseTokenizer
    {
        public ReportResult ReportResult { get; }

        public ReportRow ReportRow { get; }

        public ReportRowTokenizer(ReportResult reportResult, ReportRow reportRow)
        {
            this.ReportResult = reportResult;
            this.ReportRow = reportRow;
        }

        /// <summary>
        /// The pattern takes any name that does not start with "$" as a column name.
        /// </summary>
        [TokenArray("data", "^(?!\\$)(?'column'.+)$", TokenType.Value)]
        public string GetData(Match match)
        {
            if (this.ReportResult == null)
                return null;

            string columnName = match.Groups["column"].Value;
            // The name must match exactly, with case, and the first column with that name is used.
            var column = ReportResult.Columns.FirstOrDefault(x => x.Name == columnName);
            if (column == null)
                return null;

            return this.GetCellValue(column);
        }

        [TokenArrayElements("data")]
        public IEnumerable<string> GetDataElements()
        {
            if (this.ReportResult == null)
                yield break;

            foreach (var column in this.ReportResult.Columns)
            {
                yield return column.Name;
            }
        }

        protected virtual string GetCellValue(ReportColumn column)
        {
            // Reads the cell at the column's Index position in the row, so cell order must follow
            // the column indexes.
            return this.ReportRow.Cells.Skip(column.Index).First().Value;
        }
    }
}
