/*
 * Presents a baseball lineups filter element with three view models. The live one turns the filter
 * state's data into checkable team rows and one text line per lineup. The two editor ones expose
 * every value of the enums that the editors' choice lists offer. Load runs in the constructor and,
 * being an override, wherever the base class calls it. Each run rebuilds both lists from one
 * State.GetData call and notifies them together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Baseball.UserElements;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using SportsDataInterface.Presentation.Common.ViewModels.UserElements;
using SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.UserElements;

namespace SportsDataInterface.Presentation.Sports.Baseball.UserControls.ViewModels.UserElements
{
    /// <summary>
    /// The teams a lineups filter offers (checking one selects it) and the lineups it gives.
    /// </summary>
    public class BaseballLineupsFilterViewModel : StateViewModel<BaseballLineupsFilterState, BaseballLineupsFilterProperties>
    {
        public BaseballLineupsFilterViewModel(UserElement userElement) : base(userElement)
        {
            // Loading here fills Teams and Lineups before the view first binds, so neither starts
            // out null.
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
            // A row is checked when its team is in SelectedTeams. For example, teams A and B with
            // SelectedTeams {B} give A unchecked and B checked. Choosing a row passes the team
            // object back, cast to ITeam, to State.SelectTeam.
            Teams = data.Teams.Select(x => new SelectableItemViewModel(x, SelectableItemViewModel.TeamName(x), data.SelectedTeams.Contains(x), o => State.SelectTeam((ITeam)o))).ToList();
            // A lineup with no team still gets a line, starting with ": ". For example, players
            // shown as Smith and Jones give ": Smith, Jones" without a team and "Name: Smith,
            // Jones" with one.
            Lineups = data.Lineups.Select(x => (x.Team == null ? string.Empty : SelectableItemViewModel.TeamName(x.Team)) + ": " + string.Join(", ", x.Players.Select(SelectableItemViewModel.PlayerName))).ToList();
            NotifyPropertyChanged(nameof(Teams), nameof(Lineups));
        }
    }

    /// <summary>
    /// Editor view model of the lineups filter's properties, adding the choice lists the editor
    /// needs.
    /// </summary>
    public class BaseballLineupsFilterEditorViewModel : BaseUserElementEditorViewModel<BaseballLineupsFilterProperties>
    {
        public BaseballLineupsFilterEditorViewModel(UserElement userElement) : base(userElement)
        {
        }

        /// <summary>
        /// Enum.GetValues yields the members in ascending value order, so a new TeamFilterMode
        /// member shows up here without code changes.
        /// </summary>
        public IEnumerable<TeamFilterMode> Modes => Enum.GetValues(typeof(TeamFilterMode)).Cast<TeamFilterMode>();

        public IEnumerable<BaseballLineupsSelection> Selections => Enum.GetValues(typeof(BaseballLineupsSelection)).Cast<BaseballLineupsSelection>();
    }

    /// <summary>
    /// Editor view model of the player filter's properties, offering every selection and player
    /// type.
    /// </summary>
    public class BaseballPlayerFilterEditorViewModel : BaseUserElementEditorViewModel<BaseballPlayerFilterProperties>
    {
        public BaseballPlayerFilterEditorViewModel(UserElement userElement) : base(userElement)
        {
        }

        public IEnumerable<BaseballPlayerSelection> Selections => Enum.GetValues(typeof(BaseballPlayerSelection)).Cast<BaseballPlayerSelection>();

        public IEnumerable<BaseballPlayerType> Types => Enum.GetValues(typeof(BaseballPlayerType)).Cast<BaseballPlayerType>();
    }
}
