/*
 * Presents a basketball lineups filter element. The live view model turns the filter state's data
 * into checkable team rows and lineup text lines. The editor view model lists every mode, lineup
 * type and sort order value for the editor. Load runs in the constructor and, as an override,
 * wherever the base class calls it. It rebuilds both lists from one State.GetData call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Basketball.UserElements;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using SportsDataInterface.Presentation.Common.ViewModels.UserElements;
using SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.UserElements;

namespace SportsDataInterface.Presentation.Sports.Basketball.UserControls.ViewModels.UserElements
{
    /// <summary>
    /// The teams a lineups filter offers (checking one selects it) and the lineups it gives.
    /// </summary>
    public class BasketballLineupsFilterViewModel : StateViewModel<BasketballLineupsFilterState, BasketballLineupsFilterProperties>
    {
        public BasketballLineupsFilterViewModel(UserElement userElement) : base(userElement)
        {
            // Fills both lists before the first bind, so neither is null.
            Load();
        }

        public IEnumerable<SelectableItemViewModel> Teams { get; private set; }

        /// <summary>
        /// One line per lineup: the team, then its players in order.
        /// </summary>
        public IEnumerable<string> Lineups { get; private set; }

        protected override void Load()
        {
            var data = State.GetData();
            // Checked when the team is in SelectedTeams. Choosing the row hands the team, cast to
            // ITeam, to State.SelectTeam.
            Teams = data.Teams.Select(x => new SelectableItemViewModel(x, SelectableItemViewModel.TeamName(x), data.SelectedTeams.Contains(x), o => State.SelectTeam((ITeam)o))).ToList();
            // A lineup without a team yields a line such as ": Smith, Jones". With a team it reads
            // "Name: Smith, Jones".
            Lineups = data.Lineups.Select(x => (x.Team == null ? string.Empty : SelectableItemViewModel.TeamName(x.Team)) + ": " + string.Join(", ", x.Players.Select(SelectableItemViewModel.PlayerName))).ToList();
            NotifyPropertyChanged(nameof(Teams), nameof(Lineups));
        }
    }

    public class BasketballLineupsFilterEditorViewModel : BaseUserElementEditorViewModel<BasketballLineupsFilterProperties>
    {
        public BasketballLineupsFilterEditorViewModel(UserElement userElement) : base(userElement)
        {
        }

        public IEnumerable<TeamFilterMode> Modes => Enum.GetValues(typeof(TeamFilterMode)).Cast<TeamFilterMode>();

        /// <summary>
        /// Every LineupsType member, in ascending value order, for the editor's type list.
        /// </summary>
        public IEnumerable<LineupsType> Types => Enum.GetValues(typeof(LineupsType)).Cast<LineupsType>();

        /// <summary>
        /// Every LineupsSortOrder member, so a new order appears without code changes.
        /// </summary>
        public IEnumerable<LineupsSortOrder> SortOrders => Enum.GetValues(typeof(LineupsSortOrder)).Cast<LineupsSortOrder>();
    }
}
