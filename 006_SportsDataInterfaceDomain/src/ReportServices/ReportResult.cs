using System.Collections.Generic;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.ReportServices
{
    /// <summary>
    /// The columns and rows one run of a report returned. Cells are in column order, so a column's
    /// Index is its cell's position in every row.
    /// </summary>
    public class ReportResult
    {
        public ReportResult(Report report, IEnumerable<ReportColumn> columns, IEnumerable<ReportRow> rows)
        {
            this.Report = report;
            this.Columns = columns;
            this.Rows = rows;
        }

        public Report Report { get; }
        public IEnumerable<ReportColumn> Columns { get; }
        public IEnumerable<ReportRow> Rows { get; }
    }

    public class ReportRow
    {
        public ReportRow(int index, IEnumerable<ReportCell> cells)
        {
            this.Index = index;
            this.Cells = cells;
        }

        public int Index { get; }
        public IEnumerable<ReportCell> Cells { get; }
    }

    public class ReportCell
    {
        public ReportCell(int columnIndex, int rowIndex, string value)
        {
            this.ColumnIndex = columnIndex;
            this.RowIndex = rowIndex;
            this.Value = value;
        }

        public int ColumnIndex { get; }
        public int RowIndex { get; }
        public string Value { get; }
    }

    /// <summary>
    /// Name is the token name of the column. SortDirection is 0 when unsorted, 1 ascending and
    /// 2 descending (the service reads any value but 1 as descending).
    /// </summary>
    public class ReportColumn
    {
        public ReportColumn(int index, string id, string name, bool isSortable, bool isSorted, int sortDirection)
        {
            this.Index = index;
            this.Id = id;
            this.Name = name;
            this.IsSortable = isSortable;
            this.IsSorted = isSorted;
            this.SortDirection = sortDirection;
        }

        public int Index { get; }
        public string Id { get; }
        public string Name { get; }
        public bool IsSortable { get; }
        public bool IsSorted { get; }
        public int SortDirection { get; }
    }

    public class ReportValidationResult
    {
        public ReportValidationResult(bool success, string message)
        {
            this.Success = success;
            this.Message = message;
        }

        public bool Success { get; }
        public string Message { get; }
    }
}
