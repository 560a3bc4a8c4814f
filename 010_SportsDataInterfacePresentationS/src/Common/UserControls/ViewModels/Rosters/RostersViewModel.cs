using System;
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Presentation.Common.ViewModels;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.Rosters
{
    /// <summary>
    /// Teams and players of one loaded roster, with their names, jerseys and positions editable as
    /// project overrides, and the roster's preferred team. A roster that did not load (null) shows
    /// no teams.
    /// </summary>
    public class RostersViewModel : BaseViewModel
    {
        private RosterTeamViewModel _selectedTeam;

        public RostersViewModel(IRoster roster)
        {
            Roster = roster;
            Teams = (roster?.Teams ?? Enumerable.Empty<IRosterTeam>()).Select(x => new RosterTeamViewModel(x)).ToList();
            _selectedTeam = Teams.FirstOrDefault();

            RosterManager.Instance.RosterEntityOverridesChanged += RosterManager_RosterEntityOverridesChanged;
        }

        public IRoster Roster { get; }

        public string Name => Roster?.Name;

        public IEnumerable<RosterTeamViewModel> Teams { get; }

        public RosterTeamViewModel SelectedTeam
        {
            get => _selectedTeam;
            set
            {
                if (_selectedTeam != value)
                {
                    _selectedTeam = value;
                    NotifyPropertyChanged(nameof(SelectedTeam));
                }
            }
        }

        /// <summary>
        /// Setting a team makes it the only preferred team of the roster; setting null clears it.
        /// The choice is kept in the global settings.
        /// </summary>
        public RosterTeamViewModel PreferredTeam
        {
            get => Teams.FirstOrDefault(x => x.RosterTeam.IsPreferredTeam);
            set
            {
                var team = value ?? PreferredTeam;
                if (team == null)
                    return;

                RosterManager.Instance.SetIsPreferredTeam(team.RosterTeam, value != null);
                NotifyPropertyChanged(nameof(PreferredTeam));
            }
        }

        private void RosterManager_RosterEntityOverridesChanged(object sender, EventArgs e)
        {
            RunOnUiThread(() =>
            {
                foreach (var team in Teams)
                    team.Refresh();
            });
        }

        protected override void PerformRelease()
        {
            RosterManager.Instance.RosterEntityOverridesChanged -= RosterManager_RosterEntityOverridesChanged;
            base.PerformRelease();
        }
    }
}
