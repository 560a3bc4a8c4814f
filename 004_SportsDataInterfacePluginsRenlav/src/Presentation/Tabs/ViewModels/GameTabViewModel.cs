namespace SportsDataInterface.Plugins.RenlavanMlb.Presentation.Tabs.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;
    using SportsDataInterface.Domain.Sports.Baseball.Entities;
    using SportsDataInterface.Domain.Sports.Baseball.Services;
    using SportsDataInterface.Domain.Sports.Common.Entities;
    using SportsDataInterface.Plugins.RenlavanMlb.Services;
    using SportsDataInterface.Presentation.Common.Commands;
    using SportsDataInterface.Presentation.Common.ViewModels;
    using SportsDataInterface.Presentation.Sports.Baseball.UserControls.ViewModels.Game;

    /// <summary>
    /// Game tab view model.
    /// </summary>
    public class GameTabViewModel : ViewModelBase
    {
        /// <summary>
        /// Shared with the other tabs; league loading also needs it to be a
        /// RenlavanMlbDataService.
        /// </summary>
        private readonly BaseballDataService _dataService;

        private ScheduledGame _selectedGame;

        private SportLeague _selectedLeague;

        /// <summary>
        /// Stays true until the first GameDataLoaded; nothing here sets it back, so later loads
        /// never report no data again.
        /// </summary>
        private bool _hasNoData = true;

        private bool _isLoading = false;

        private bool _isStarted = false;

        /// <summary>
        /// Gets or sets leagues.
        /// </summary>
        public ObservableCollection<SportLeague> Leagues { get; set; } = new ObservableCollection<SportLeague>();

        /// <summary>
        /// Gets scheduled games.
        /// </summary>
        public ObservableCollection<ScheduledGame> ScheduledGames { get; } = new ObservableCollection<ScheduledGame>();

        private DateTime _gameDate = DateTime.Today;

        private bool _enableExhibitionGames = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="GameTabViewModel"/> class.
        /// </summary>
        /// <param name="dataService">Data service.</param>
        public GameTabViewModel(BaseballDataService dataService)
        {
            this._dataService = dataService;

            // Service events go through RunOnUiThread so bound properties and collections change
            // on the UI thread.
            this._dataService.Started += (o, e) => this.RunOnUiThread(this.DataService_Started);
            this._dataService.Stopped += (o, e) => this.RunOnUiThread(this.DataService_Stopped);

            this._dataService.GameDataLoading += (o, e) => this.RunOnUiThread(this.DataService_GameDataLoading);
            this._dataService.GameDataLoaded += (o, e) => this.RunOnUiThread(this.DataService_GameDataLoaded);

            this.GameViewModel = new GameViewModel(dataService);

            // Fire-and-forget: the constructor returns at the first await, so Leagues starts empty
            // and fills later.
            this.PopulateLeagues();
        }

        private async void PopulateLeagues()
        {
            // Cleared before the await, so the list stays empty while the service loads leagues.
            this.Leagues.Clear();

            RenlavanMlbDataService service = this._dataService as RenlavanMlbDataService;
            await service.PopulateLeagues(this.EnableExhibitionGames);

            foreach (SportLeague league in service.SportLeagues)
            {
                this.Leagues.Add(league);
            }

            // Selecting the first league reloads the schedule through the setter, but only when it
            // differs from the current one; with no leagues this is null and the schedule is left
            // as is.
            this.SelectedLeague = this.Leagues.FirstOrDefault();
        }

        private async void PopulateGames()
        {
            (this._dataService as RenlavanMlbDataService).SelectedSportLeague = this.SelectedLeague;
            // Runs after the service's league is set above, so the schedule is fetched for
            // SelectedLeague.
            await this._dataService.PopulateSchedule(this.GameDate);

            // Cleared only after the fetch completes, so the previous games stay listed while
            // loading.
            this.ScheduledGames.Clear();

            foreach (ScheduledGame scheduledGame in this._dataService.ScheduledGames)
            {
                this.ScheduledGames.Add(scheduledGame);
            }
        }

        /// <summary>
        /// Gets the game view model.
        /// </summary>
        public GameViewModel GameViewModel { get; }

        /// <summary>
        /// Gets or sets the game date.
        /// </summary>
        public DateTime GameDate
        {
            get => this._gameDate;
            set
            {
                this.SetField(ref this._gameDate, value);
                // Reloads the schedule on every assignment, including one with an unchanged date.
                this.PopulateGames();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether exhibition games are enabled.
        /// </summary>
        public bool EnableExhibitionGames
        {
            get => this._enableExhibitionGames;
            set
            {
                if (this.SetField(ref this._enableExhibitionGames, value))
                {
                    // The league list depends on the exhibition flag, so it is rebuilt only when
                    // the flag changes.
                    this.PopulateLeagues();
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected game.
        /// </summary>
        public ScheduledGame SelectedGame
        {
            get => this._selectedGame;
            set => this.SetField(ref this._selectedGame, value);
        }

        /// <summary>
        /// Gets or sets the selected league.
        /// </summary>
        public SportLeague SelectedLeague
        {
            get => this._selectedLeague;
            set
            {
                if (this.SetField(ref this._selectedLeague, value))
                {
                    // A null selection leaves the schedule untouched.
                    if (this._selectedLeague == null)
                    {
                        return;
                    }

                    this.PopulateGames();
                }
            }
        }

        /// <summary>
        /// Gets the start game command.
        /// </summary>
        public ICommand StartGameCommand => new RelayCommand(this.StartGame, this.CanStartGame);

        private void StartGame(object obj)
        {
            // The same command toggles: while the service runs, it stops it instead of starting.
            if (this._dataService.IsStarted)
            {
                this._dataService.Stop();
                return;
            }

            // Assigned before Start so the service starts with the game picked in the list.
            this._dataService.SelectedGame = this.SelectedGame;
            this._dataService.Start();
        }

        private bool CanStartGame(object arg)
        {
            // Applies to stopping too, since both go through this command.
            return this.SelectedGame != null;
        }

        /// <summary>
        /// Gets a value indicating whether no data was found in the scoreboard or is in loading state.
        /// </summary>
        public bool IsLoadingOrHasNoData => this.IsLoading || this._hasNoData;

        /// <summary>
        /// Gets a value indicating whether data is loading.
        /// </summary>
        public bool IsLoading
        {
            get => this._isLoading;
            private set => this.SetField(ref this._isLoading, value);
        }

        /// <summary>
        /// Gets a value indicating whether data service is started.
        /// </summary>
        public bool IsStarted
        {
            get => this._isStarted;
            private set => this.SetField(ref this._isStarted, value);
        }

        private void DataService_GameDataLoaded()
        {
            // IsLoadingOrHasNoData is computed, so its change is raised by hand after both inputs
            // are set.
            this._hasNoData = false;
            this.IsLoading = false;

            // Prompts WPF to re-query command CanExecute once loading ends.
            CommandManager.InvalidateRequerySuggested();
            this.OnPropertyChanged(nameof(this.IsLoadingOrHasNoData));
        }

        private void DataService_GameDataLoading()
        {
            this.IsLoading = true;

            CommandManager.InvalidateRequerySuggested();
            this.OnPropertyChanged(nameof(this.IsLoadingOrHasNoData));
        }

        private void DataService_Stopped()
        {
            this.IsStarted = false;
        }

        private void DataService_Started()
        {
            this.IsStarted = true;
        }
    }
}
