/*
 * Turns a DataTable into bindable rows of up to eleven text cells for display. Update copies the
 * column names into Header, resizes Rows to the table's row count, rewrites every cell as a
 * string, and shows the view only when there is at least one row. Columns past the eleventh are
 * not shown, and positions beyond the table's columns stay as empty strings. DataTableRow holds
 * the eleven cells as properties V0 to V10 that a grid binds to.
 */
using System.Collections.ObjectModel;
using System.Data;
namespace SportsDataInterface.Presentation.Common.ViewModels.UserElements
{
    public class DataTableViewModel : BaseViewModel
    {
        private bool _isVisible = false;
        /// <summary>
        /// One fixed row object, updated in place on every Update, so bindings to Header stay
        /// valid.
        /// </summary>
        public DataTableRow Header { get; } = new DataTableRow();
        public ObservableCollection<DataTableRow> Rows { get; } = new ObservableCollection<DataTableRow>();
        public DataTableViewModel(DataTable dataTable)
        {
            // The table must not be null, because Update reads its columns and rows straight away.
            Update(dataTable);
        }
        public DataTable DataTable { get; private set; }
        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                if(_isVisible != value)
                {
                    _isVisible = value;
                    NotifyPropertyChanged(nameof(IsVisible));
                }
            }
        }

        public void Update(DataTable dataTable)
        {
            DataTable = dataTable;
            NotifyPropertyChanged(nameof(DataTable));
            // Only positions 0 to 10 are read. A 3-column table fills V0 to V2 and sets V3 to V10
            // to empty strings.
            Header.V0 = GetColumnHeader(0, DataTable);
            Header.V1 = GetColumnHeader(1, DataTable);
            Header.V2 = GetColumnHeader(2, DataTable);
            Header.V3 = GetColumnHeader(3, DataTable);
            Header.V4 = GetColumnHeader(4, DataTable);
            Header.V5 = GetColumnHeader(5, DataTable);
            Header.V6 = GetColumnHeader(6, DataTable);
            Header.V7 = GetColumnHeader(7, DataTable);
            Header.V8 = GetColumnHeader(8, DataTable);
            Header.V9 = GetColumnHeader(9, DataTable);
            Header.V10 = GetColumnHeader(10, DataTable);
            // Rows is resized in place rather than rebuilt, so existing row objects keep their
            // bindings. Extras are removed from the front and new ones appended; going from 5 rows
            // to 3 removes the first two.
            while (Rows.Count != DataTable.Rows.Count)
            {
                if(Rows.Count > DataTable.Rows.Count)
                    Rows.RemoveAt(0);
                else
                    Rows.Add(new DataTableRow());
            }
            // Every row is rewritten, because removing from the front shifts which row object sits
            // at each position.
            for (int i = 0; i < DataTable.Rows.Count; i++)
            {
                Rows[i].V0 = GetRowValue(0, DataTable.Rows[i]);
                Rows[i].V1 = GetRowValue(1, DataTable.Rows[i]);
                Rows[i].V2 = GetRowValue(2, DataTable.Rows[i]);
                Rows[i].V3 = GetRowValue(3, DataTable.Rows[i]);
                Rows[i].V4 = GetRowValue(4, DataTable.Rows[i]);
                Rows[i].V5 = GetRowValue(5, DataTable.Rows[i]);
                Rows[i].V6 = GetRowValue(6, DataTable.Rows[i]);
                Rows[i].V7 = GetRowValue(7, DataTable.Rows[i]);
                Rows[i].V8 = GetRowValue(8, DataTable.Rows[i]);
                Rows[i].V9 = GetRowValue(9, DataTable.Rows[i]);
                Rows[i].V10 = GetRowValue(10, DataTable.Rows[i]);
            }
            // A table with columns but no rows is hidden.
            IsVisible = Rows.Count > 0;
        }
        private string GetRowValue(int index, DataRow dataRow)
        {
            // Bounds are checked against this row's item count, so a missing cell gives an empty
            // string instead of an index error. A DBNull cell also ends up empty, since DBNull's
            // ToString returns an empty string.
            if (index >= dataRow.ItemArray.Length)
                return string.Empty;
            else return dataRow[index].ToString();
        }
        private string GetColumnHeader(int index, DataTable dataTable)
        {
            // Positions past the last column give an empty header.
            if (index >= dataTable.Columns.Count)
                return string.Empty;
            else return dataTable.Columns[index].ColumnName;
        }
    }
    /// <summary>
    /// One display row of eleven text cells, all starting as empty strings, with positions matching
    /// the column indexes Update fills.
    /// </summary>
    public class DataTableRow : ViewModelBase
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
        public string V0 { get => _v0; set => SetField(ref _v0, value, nameof(V0)); }
        public string V1 { get => _v1; set => SetField(ref _v1, value, nameof(V1)); }
        public string V2 { get => _v2; set => SetField(ref _v2, value, nameof(V2)); }
        public string V3 { get => _v3; set => SetField(ref _v3, value, nameof(V3)); }
        public string V4 { get => _v4; set => SetField(ref _v4, value, nameof(V4)); }
        public string V5 { get => _v5; set => SetField(ref _v5, value, nameof(V5)); }
        public string V6 { get => _v6; set => SetField(ref _v6, value, nameof(V6)); }
        public string V7 { get => _v7; set => SetField(ref _v7, value, nameof(V7)); }
        public string V8 { get => _v8; set => SetField(ref _v8, value, nameof(V8)); }
        public string V9 { get => _v9; set => SetField(ref _v9, value, nameof(V9)); }
        public string V10 { get => _v10; set => SetField(ref _v10, value, nameof(V10)); }
    }
}
