/*
 * Presents a stat filter's splits and categories as check box items and mirrors the data tables
 * its state builds. Load rebuilds the split and category items on each state update. DataTables is
 * a single collection that is cleared and refilled whenever the state reports new data tables.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Common.UserElements;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.UserElements
{
    /// <summary>
    /// The splits and categories a stat filter offers, and the data tables it builds from its
    /// sources for the picked split and categories.
    /// </summary>
    public class StatFilterViewModel : StateViewModel<StatFilterState, StatFilterProperties>
    {
        public StatFilterViewModel(UserElement userElement) : base(userElement)
        {
            // Subscribed before the tables are first loaded; PerformRelease removes this handler
            // again.
            State.DataTablesUpdated += State_DataTablesUpdated;
            Load();
            LoadDataTables();
        }

        public IEnumerable<SelectableItemViewModel> Splits { get; private set; }

        public IEnumerable<SelectableItemViewModel> Categories { get; private set; }

        public ObservableCollection<StatFilterDataTableViewModel> DataTables { get; } = new ObservableCollection<StatFilterDataTableViewModel>();

        protected override void Load()
        {
            var data = State.GetData();
            // Only the split equal to the data's SelectedSplit starts checked; all other splits
            // start unchecked.
            Splits = data.Splits.Select(x => new SelectableItemViewModel(x, x.Label, x == data.SelectedSplit, o => State.SelectSplit((StatFilterSplit)o))).ToList();
            Categories = data.Categories.Select(x => new SelectableItemViewModel(x, x.Label, data.SelectedCategories.Contains(x), o => State.SelectCategory((StatFilterCategory)o))).ToList();
            NotifyPropertyChanged(nameof(Splits), nameof(Categories));
        }

        private void State_DataTablesUpdated(object sender, System.EventArgs e) => RunOnUiThread(LoadDataTables);

        private void LoadDataTables()
        {
            // Clearing and refilling the same collection, instead of replacing it, keeps existing
            // bindings to DataTables attached.
            DataTables.Clear();
            foreach (var dataTable in State.GetDataTables())
                DataTables.Add(new StatFilterDataTableViewModel(dataTable));
        }

        protected override void PerformRelease()
        {
            State.DataTablesUpdated -= State_DataTablesUpdated;
            base.PerformRelease();
        }
    }
}
