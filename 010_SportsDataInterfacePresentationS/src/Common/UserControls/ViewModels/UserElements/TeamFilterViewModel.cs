/*
 * Shows a team filter's teams as check box items named by hometown and nickname, checked when the
 * state's selected teams contain them; toggling one passes the team to the state's SelectTeam.
 */
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.UserElements;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.UserElements
{
    /// <summary>
    /// The teams a team filter offers; checking one selects it (in Selectable mode).
    /// </summary>
    public class TeamFilterViewModel : StateViewModel<TeamFilterState, TeamFilterProperties>
    {
        public TeamFilterViewModel(UserElement userElement) : base(userElement)
        {
            // The base class only subscribes to updates, so the first team list is built here.
            Load();
        }

        public IEnumerable<SelectableItemViewModel> Teams { get; private set; }

        protected override void Load()
        {
            var data = State.GetData();
            Teams = data.Teams.Select(x => new SelectableItemViewModel(x, SelectableItemViewModel.TeamName(x), data.SelectedTeams.Contains(x), o => State.SelectTeam((ITeam)o))).ToList();
            NotifyPropertyChanged(nameof(Teams));
        }
    }
}
