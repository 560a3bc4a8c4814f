/*
 * Converts a report result into a DataTable for grid binding, with one column per result column,
 * named by its Id, and one row per result row. A null result yields a null table.
 */
using System.Data;
using System.Linq;

using SportsDataInterface.Domain.ReportServices;

namespace SportsDataInterface.Presentation.Common.ViewModels.Reports
{
    public class ReportResultViewModel : BaseViewModel
    {

        public ReportResultViewModel(ReportResult model)
        {
            Result = BuildDataTable(model);
            Model = model;
        }

        public DataTable Result { get; }
        public ReportResult Model { get; }

        private DataTable BuildDataTable(ReportResult model)
        {
            if(model == null)
            {
                return null;
            }

            DataTable dataTable = new DataTable();

            foreach(ReportColumn column in model.Columns)
            {
                dataTable.Columns.Add(column.Id);
            }

            foreach(ReportRow row in model.Rows)
            {
                // Cells are matched to columns by position, so the first cell lands in the first
                // column added above.
                dataTable.Rows.Add(row.Cells.Select(x => x.Value).ToArray());
            }

            return dataTable;
        }
    }
}
