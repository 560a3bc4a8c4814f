/*
 * Drives the game tab. It loads the schedule for the chosen date and sport into ScheduledGames,
 * and it starts or stops the data service for the selected game. It also lets the user edit player
 * positions, which are saved as roster overrides. Data service events go through RunOnUiThread and
 * update the loading and started flags that the view and the command checks read. Changing
 * GameDate or SelectedSportType reloads the schedule, and the sport type is pushed to the service
 * before each load.
 */
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Domain.Sports.Common.Projects;
using SportsDataInterface.Presentation.Common.Commands;
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Presentation.Sports.Basketball.UserControls.ViewModels.Game;
using SportsDataInterface.Presentation.Sports.Basketball.UserControls.Views;
using SportsDataInterface.Plugins.RenlavanNba.Domain.Entities;
using SportsDataInterface.Plugins.RenlavanNba.Services;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using static System.Runtime.CompilerServices.RuntimeHelpers;

namespace SportsDataInterface.Plugins.RenlavanNba.Presentation.Tabs.ViewModels
{
    public class GameTabViewModel : ViewModelBase
    {
        private BasketballDataService _dataService;
        
        public ObservableCollection<ScheduledGame> ScheduledGames { get; } = new ObservableCollection<ScheduledGame>();

        private DateTime _gameDate = DateTime.Today;
        private ScheduledGame _selectedGame = null;
        private SportType _selectedSportType = SportType.Nba;

        /// <summary>
        /// Starts true and is cleared by the first GameDataLoaded. No code here sets it back, so
        /// after one load only IsLoading decides IsLoadingOrHasNoData.
        /// </summary>
        private bool _hasNoData = true;
        private bool _isLoading = false;
        private bool _isStarted = false;

        public GameTabViewModel(BasketballDataService dataService)
        {
            _dataService = dataService;
            _dataService.Started += (o, e) => RunOnUiThread(DataService_Started);
            _dataService.Stopped += (o, e) => RunOnUiThread(DataService_Stopped);
            _dataService.GameDataLoading += (o, e) => RunOnUiThread(DataService_GameDataLoading);
            _dataService.GameDataLoaded += (o, e) => RunOnUiThread(DataService_GameDataLoaded);

            GameViewModel = new GameViewModel(dataService);
            PopulateGames();
        }

        /// <summary>
        /// Declared async void, so callers such as the property setters do not wait for it. The
        /// list is cleared and refilled only after PopulateSchedule completes, so the previous
        /// games stay visible while the new schedule loads.
        /// </summary>
        private async void PopulateGames()
        {
            // Set the sport type
            var dataService = _dataService as RenlavanNbaDataService;
            // SportType exists only on the Renlavan service. With any other
            // BasketballDataService the schedule loads without setting it.
            if (dataService != null)
            {
                dataService.SportType = SelectedSportType;
            }
            
            // Populate Games
            await _dataService.PopulateSchedule(GameDate);

            // Copy the games in the data service to our collection
            ScheduledGames.Clear();
            foreach (var game in _dataService.ScheduledGames)
            {
                ScheduledGames.Add(game);
            }
        }

        public GameViewModel GameViewModel { get; }

        public DateTime GameDate 
        { 
            get => _gameDate;
            set
            {
                // Unlike SelectedSportType, this reloads on every assignment, even when SetField
                // finds the date unchanged.
                SetField(ref _gameDate, value);
                PopulateGames();
            }
        }

        public ScheduledGame SelectedGame 
        { 
            get => _selectedGame;
            set => SetField(ref _selectedGame, value);
        }

        public SportType SelectedSportType
        {
            get => _selectedSportType;
            set
            {
                // Populate when sport type changed
                if (SetField(ref _selectedSportType, value))
                {
                    PopulateGames();
                }
            }
        }
        

        public ICommand StartGameCommand
        {
            // A new RelayCommand is built on each read. Its CanStartGame check keeps the command
            // disabled until a game is selected.
            get => new RelayCommand(StartGame, CanStartGame);
            
        }

        private void StartGame(object obj)
        {
            // The same command toggles. It stops a running service; otherwise it copies
            // SelectedGame to the service before Start, so the service starts with the current
            // choice.
            if (_dataService.IsStarted)
            {
                _dataService.Stop();
            }
            else
            {
                // Apply the selected game & start data service
                _dataService.SelectedGame = SelectedGame;
                _dataService.Start();
            }
        }

        private bool CanStartGame(object arg)
        {
            return SelectedGame != null;
        }

        public bool IsLoadingOrHasNoData => IsLoading || _hasNoData;

        public bool IsLoading 
        { 
            get => _isLoading; 
            private set => SetField(ref _isLoading, value); 
        }

        public bool IsStarted
        {
            get => _isStarted;
            private set => SetField(ref _isStarted, value);
        }

        private void DataService_GameDataLoaded()
        {
            _hasNoData = false;
            IsLoading = false;
            // Makes WPF re-query CanExecute, so EditPlayerPositionsCommand becomes enabled once
            // data has arrived. IsLoadingOrHasNoData is derived, which is why it needs its own
            // notification.
            CommandManager.InvalidateRequerySuggested();
            OnPropertyChanged(nameof(IsLoadingOrHasNoData));
        }

        private void DataService_GameDataLoading()
        {
            IsLoading = true;
            CommandManager.InvalidateRequerySuggested();
            OnPropertyChanged(nameof(IsLoadingOrHasNoData));
        }

        private void DataService_Stopped()
        {
            IsStarted = false;
        }

        private void DataService_Started()
        {
            IsStarted = true;
        }

        public RelayCommand EditPlayerPositionsCommand
        {
            get => new RelayCommand(EditPlayerPositions, CanEditPlayerPositions);
        }

        private bool CanEditPlayerPositions(object obj) => !IsLoadingOrHasNoData;

        /// <summary>
        /// Shows a modal position editor over the main window for the current game data. The view
        /// model's Closed event closes the window, and ShowDialog blocks until that happens.
        /// </summary>
        private void EditPlayerPositions(object obj)
        {
            var view = new GamePlayerPositionsView();
            var viewModel = new GamePlayerPositionsViewModel(_dataService.CurrentGameData);
            viewModel.Closed += (s, e) => view.Close();

            view.DataContext = viewModel;
            view.Owner = Application.Current.MainWindow;
            view.ShowDialog();

            // Only a true result applies the changes; false or null leaves the rosters untouched.
            // Away players are processed before home players.
            if (viewModel.DialogResult == true)
            {
                foreach (var p in viewModel.AwayPlayers.Concat(viewModel.HomePlayers))
                {
                    // A player that cannot be found by roster name and id is skipped.
                    var player = RosterManager.Instance.GetPlayer<IRosterPlayer>(p.Player.RosterName, p.Player.RosterId);

                    if (player == null)
                        continue;

                    RosterOverrideCollection overrides = RosterManager.Instance.GetRosterEntityOverrides(player);
                    // A null position is stored as an empty string, so an override is written for
                    // every player that was found.
                    overrides.UpdateValue("PrimaryPosition", p.SelectedPosition.Position ?? string.Empty);
                    RosterManager.Instance.SetRosterEntityOverrides(player, overrides, true);
                }

                // Raised once after all players are written, even when no lookup succeeded.
                RosterManager.Instance.NotifyRosterEntityOverridesChanged();
            }
        }
    }
}
