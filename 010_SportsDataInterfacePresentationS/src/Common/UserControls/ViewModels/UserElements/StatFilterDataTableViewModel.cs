/*
 * Presents any DataTable as a fixed grid of up to eleven string columns.
 * StatFilterDataTableViewModel keeps one header row and a list of StatFilterDataTableRow objects,
 * each with properties V0 to V10. Update copies column names into the header and cell text into
 * the rows, reusing existing row objects where it can. Columns past the eleventh are never shown,
 * and a table with fewer columns leaves the extra cells as empty strings. IsVisible tracks whether
 * the table has any rows.
 */
using System.Data;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using SportsDataInterface.Domain;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using SportsDataInterface.Presentation.Common.ViewModels;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.UserElements
{
    public class StatFilterDataTableViewModel : BaseViewModel
    {
        private bool _isVisible = false;

        /// <summary>
        /// Header and Rows are get-only and keep the same instance for the life of the view model.
        /// Update changes only their contents, so bindings to them stay attached.
        /// </summary>
        public StatFilterDataTableRow Header { get; } = new StatFilterDataTableRow();
        public ObservableCollection<StatFilterDataTableRow> Rows { get; } = new ObservableCollection<StatFilterDataTableRow>();

        /// <summary>
        /// The constructor runs a full Update, so passing a null table throws here when
        /// GetColumnHeader reads its Columns.
        /// </summary>
        public StatFilterDataTableViewModel(StatFilterDataTable dataTable)
        {
            Update(dataTable);
        }

        public StatFilterDataTable DataTable { get; private set; }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                // Change notification is raised only when the value actually differs.
                if (_isVisible != value)
                {
                    _isVisible = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public void Update(StatFilterDataTable dataTable)
        {
            DataTable = dataTable;
            NotifyPropertyChanged(nameof(DataTable));

            // Header cells past the table's column count become empty, so a three-column table
            // leaves V3 to V10 blank.
            this.Header.V0 = GetColumnHeader(0, DataTable);
            this.Header.V1 = GetColumnHeader(1, DataTable);
            this.Header.V2 = GetColumnHeader(2, DataTable);
            this.Header.V3 = GetColumnHeader(3, DataTable);
            this.Header.V4 = GetColumnHeader(4, DataTable);
            this.Header.V5 = GetColumnHeader(5, DataTable);
            this.Header.V6 = GetColumnHeader(6, DataTable);
            this.Header.V7 = GetColumnHeader(7, DataTable);
            this.Header.V8 = GetColumnHeader(8, DataTable);
            this.Header.V9 = GetColumnHeader(9, DataTable);
            this.Header.V10 = GetColumnHeader(10, DataTable);

            // Rows is resized one step at a time until its count matches the table. Surplus rows
            // are removed from the front, and missing rows are appended. Going from five rows to
            // three removes the items at indexes 0 and 1. The surviving rows are overwritten
            // below, so which ones were removed makes no difference to the values shown.
            while (Rows.Count != DataTable.Rows.Count)
            {
                if (Rows.Count > DataTable.Rows.Count)
                    Rows.RemoveAt(0);
                else
                    Rows.Add(new StatFilterDataTableRow());
            }
            // Every row is rewritten in place. Each value goes through the row's property setter,
            // which calls SetField, so rows that already existed are updated rather than replaced.
            for (int i = 0; i < DataTable.Rows.Count; i++)
            {
                this.Rows[i].V0 = GetRowValue(0, DataTable.Rows[i]);
                this.Rows[i].V1 = GetRowValue(1, DataTable.Rows[i]);
                this.Rows[i].V2 = GetRowValue(2, DataTable.Rows[i]);
                this.Rows[i].V3 = GetRowValue(3, DataTable.Rows[i]);
                this.Rows[i].V4 = GetRowValue(4, DataTable.Rows[i]);
                this.Rows[i].V5 = GetRowValue(5, DataTable.Rows[i]);
                this.Rows[i].V6 = GetRowValue(6, DataTable.Rows[i]);
                this.Rows[i].V7 = GetRowValue(7, DataTable.Rows[i]);
                this.Rows[i].V8 = GetRowValue(8, DataTable.Rows[i]);
                this.Rows[i].V9 = GetRowValue(9, DataTable.Rows[i]);
                this.Rows[i].V10 = GetRowValue(10, DataTable.Rows[i]);
            }

            // This is set after the rows are filled, so a table with zero rows hides the grid.
            IsVisible = this.Rows.Count > 0;
        }

        /// <summary>
        /// An index past the row's item count returns an empty string instead of throwing. A DBNull
        /// cell also comes out as an empty string through ToString.
        /// </summary>
        private string GetRowValue(int index, DataRow dataRow)
        {
            if (index >= dataRow.ItemArray.Length)
                return string.Empty;
            return dataRow[index].ToString();
        }

        /// <summary>
        /// Returns the column's name, or an empty string when the table has fewer than index + 1
        /// columns.
        /// </summary>
        private string GetColumnHeader(int index, DataTable dataTable)
        {
            if (index >= dataTable.Columns.Count)
                return string.Empty;
            return dataTable.Columns[index].ColumnName;
        }

    }

    /// <summary>
    /// One display row of eleven string cells, each starting as an empty string and each set
    /// through SetField.
    /// </summary>
    public class StatFilterDataTableRow : SportsDataInterface.Presentation.Common.ViewModels.ViewModelBase
    {
        private string _v0 = string.Empty;
        private string _v1 = string.Empty;
        private string _v2 = string.Empty;
        private string _v3 = string.Empty;
        private string _v4 = string.Empty;
        private string _v5 = string.Empty;
        private string _v6 = string.Empty;
        private string _v7 = string.Empty;
        private string _v8 = string.Empty;
        private string _v9 = string.Empty;
        private string _v10 = string.Empty;

        public string V0 { get { return _v0; } set { SetField(ref _v0, value); } }
        public string V1 { get { return _v1; } set { SetField(ref _v1, value); } }
        public string V2 { get { return _v2; } set { SetField(ref _v2, value); } }
        public string V3 { get { return _v3; } set { SetField(ref _v3, value); } }
        public string V4 { get { return _v4; } set { SetField(ref _v4, value); } }
        public string V5 { get { return _v5; } set { SetField(ref _v5, value); } }
        public string V6 { get { return _v6; } set { SetField(ref _v6, value); } }
        public string V7 { get { return _v7; } set { SetField(ref _v7, value); } }
        public string V8 { get { return _v8; } set { SetField(ref _v8, value); } }
        public string V9 { get { return _v9; } set { SetField(ref _v9, value); } }
        public string V10 { get { return _v10; } set { SetField(ref _v10, value); } }
    }
}
