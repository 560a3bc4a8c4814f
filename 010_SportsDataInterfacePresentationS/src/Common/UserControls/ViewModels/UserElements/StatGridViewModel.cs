/*
 * Presents a stat grid's teams, players, splits and categories as check box items and mirrors the
 * data tables its state builds. Every pick goes back to the state through one of its Select
 * methods. Load rebuilds all four lists from a fresh GetData snapshot on each state update.
 * LoadDataTables refills the single DataTables collection when the state reports new tables, and
 * PerformRelease removes both handlers.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.UserElements;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.UserElements
{
    /// <summary>
    /// A stat grid's teams, players, split and categories to pick, and the tables it builds.
    /// </summary>
    public class StatGridViewModel : StateViewModel<StatGridState, StatGridProperties>
    {
        public StatGridViewModel(UserElement userElement) : base(userElement)
        {
            // The tables are loaded once in this constructor and again on each DataTablesUpdated
            // event, which is handed to RunOnUiThread.
            State.DataTablesUpdated += State_DataTablesUpdated;
            Load();
            LoadDataTables();
        }

        public IEnumerable<SelectableItemViewModel> Teams { get; private set; }

        public IEnumerable<SelectableItemViewModel> Players { get; private set; }

        public IEnumerable<SelectableItemViewModel> Splits { get; private set; }

        public IEnumerable<SelectableItemViewModel> Categories { get; private set; }

        public ObservableCollection<StatFilterDataTableViewModel> DataTables { get; } = new ObservableCollection<StatFilterDataTableViewModel>();

        protected override void Load()
        {
            var data = State.GetData();
            Teams = data.Teams.Select(x => new SelectableItemViewModel(x, SelectableItemViewModel.TeamName(x), data.SelectedTeams.Contains(x), o => State.SelectTeam((ITeam)o))).ToList();
            // Away players come first, then home players, in one list; each item starts checked
            // when the selected players contain it.
            Players = data.AwayPlayers.Concat(data.HomePlayers).Select(x => new SelectableItemViewModel(x, SelectableItemViewModel.PlayerName(x), data.SelectedPlayers.Contains(x), o => State.SelectPlayer((IPlayer)o))).ToList();
            // Only a split equal to SelectedSplit starts checked.
            Splits = data.Splits.Select(x => new SelectableItemViewModel(x, x.Label, x == data.SelectedSplit, o => State.SelectSplit((StatFilterSplit)o))).ToList();
            Categories = data.Categories.Select(x => new SelectableItemViewModel(x, x.Label, data.SelectedCategories.Contains(x), o => State.SelectCategory((StatFilterCategory)o))).ToList();
            NotifyPropertyChanged(nameof(Teams), nameof(Players), nameof(Splits), nameof(Categories));
        }

        private void State_DataTablesUpdated(object sender, System.EventArgs e) => RunOnUiThread(LoadDataTables);

        private void LoadDataTables()
        {
            // The collection instance stays the same, so views bound to DataTables see the cleared
            // and re-added items.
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
