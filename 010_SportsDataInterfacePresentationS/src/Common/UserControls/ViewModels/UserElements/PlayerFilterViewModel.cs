/*
 * Shows the away and home players of a player filter's state as check box items, each named by
 * jersey and name and checked when the state's selected players contain it. Load rebuilds both
 * lists and both team names from a fresh GetData snapshot. The base class calls Load on each state
 * update, and the constructor calls it once at the start.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using SportsDataInterface.Presentation.Common.Commands;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.UserElements
{
    /// <summary>
    /// The players of both teams; checking or unchecking one toggles it in the filter's selection,
    /// which keeps to the properties' limits.
    /// </summary>
    public class PlayerFilterViewModel : StateViewModel<PlayerFilterState, PlayerFilterProperties>
    {
        public PlayerFilterViewModel(UserElement userElement) : base(userElement)
        {
            Load();
        }

        public string AwayTeamName { get; private set; }

        public string HomeTeamName { get; private set; }

        public IEnumerable<SelectableItemViewModel> AwayPlayers { get; private set; }

        public IEnumerable<SelectableItemViewModel> HomePlayers { get; private set; }

        /// <summary>
        /// A new command is built on each read, and executing it calls the state's
        /// ClearSelectedPlayers.
        /// </summary>
        public ICommand ClearCommand => new RelayCommand(_ => State.ClearSelectedPlayers());

        protected override void Load()
        {
            var data = State.GetData();
            // A team missing from the data leaves its name null instead of passing null to
            // TeamName.
            AwayTeamName = data.AwayTeam == null ? null : SelectableItemViewModel.TeamName(data.AwayTeam);
            HomeTeamName = data.HomeTeam == null ? null : SelectableItemViewModel.TeamName(data.HomeTeam);
            AwayPlayers = CreateItems(data.AwayPlayers, data.SelectedPlayers);
            HomePlayers = CreateItems(data.HomePlayers, data.SelectedPlayers);
            NotifyPropertyChanged(nameof(AwayTeamName), nameof(HomeTeamName), nameof(AwayPlayers), nameof(HomePlayers));
        }

        private IEnumerable<SelectableItemViewModel> CreateItems(List<IPlayer> players, List<IPlayer> selectedPlayers)
        {
            // Toggling an item passes the player itself to SelectPlayer, which decides the new
            // selection.
            return players.Select(x => new SelectableItemViewModel(x, SelectableItemViewModel.PlayerName(x), selectedPlayers.Contains(x), o => State.SelectPlayer((IPlayer)o))).ToList();
        }
    }
}
