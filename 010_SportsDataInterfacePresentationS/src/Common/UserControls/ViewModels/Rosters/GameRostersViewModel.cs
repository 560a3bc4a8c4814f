/*
 * Builds the current game's away and home teams as roster view models, and rebuilds them each time
 * the data service reports loaded game data. Both that event and the roster manager's
 * override-change event run their work through RunOnUiThread. An override change only refreshes
 * the existing team view models so they re-read their values. A game load replaces the whole team
 * list and resets the selection to its first team.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Domain.Sports.Common.Services;
using SportsDataInterface.Presentation.Common.ViewModels;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.Rosters
{
    /// <summary>
    /// The two teams of the data service's current game with their players, rebuilt each time game
    /// data loads. Edits are stored as overrides of the game entities.
    /// </summary>
    public class GameRostersViewModel : BaseViewModel
    {
        private readonly ISportDataService _dataService;
        private IEnumerable<RosterTeamViewModel> _teams = Enumerable.Empty<RosterTeamViewModel>();
        private RosterTeamViewModel _selectedTeam;

        public GameRostersViewModel(ISportDataService dataService)
        {
            _dataService = dataService;
            _dataService.GameDataLoaded += (o, e) => RunOnUiThread(LoadTeams);
            RosterManager.Instance.RosterEntityOverridesChanged += (o, e) => RunOnUiThread(() =>
            {
                foreach (var team in Teams)
                    team.Refresh();
            });

            // Fills Teams for a game that is already loaded when the view model is made; later
            // loads come through the GameDataLoaded handler.
            LoadTeams();
        }

        public IEnumerable<RosterTeamViewModel> Teams
        {
            get => _teams;
            private set
            {
                _teams = value;
                NotifyPropertyChanged(nameof(Teams));
            }
        }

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

        private void LoadTeams()
        {
            IGameData gameData = _dataService.CurrentGameData;

            // Away team first, as everywhere else.
            Teams = gameData == null
                ? Enumerable.Empty<RosterTeamViewModel>()
                : new[] { gameData.AwayTeam, gameData.HomeTeam }.Where(x => x != null).Select(x => new RosterTeamViewModel(x)).ToList();
            // Null teams are dropped before this point, so with only a home team that team is
            // selected, and with no game data the selection becomes null.
            SelectedTeam = Teams.FirstOrDefault();
        }
    }
}
