namespace SportsDataInterface.Plugins.RenlavanMlb.Presentation.Main.ViewModels
{
    using SportsDataInterface.Domain.Sports.Baseball.Services;
    using SportsDataInterface.Plugins.RenlavanMlb.Presentation.Tabs.ViewModels;
    using SportsDataInterface.Presentation.Common.ViewModels;

    /// <summary>
    /// Main view model.
    /// </summary>
    public class PluginMainViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PluginMainViewModel"/> class.
        /// </summary>
        /// <param name="dataService">Data service.</param>
        public PluginMainViewModel(BaseballDataService dataService)
        {
            // All tabs get the same service instance, so one Start or Stop from the game tab is
            // seen by every tab that listens.
            this.GameTabViewModel = new GameTabViewModel(dataService);
            this.ScoreboardTabViewModel = new ScoreboardTabViewModel(dataService);
            this.StandingsTabViewModel = new StandingsTabViewModel(dataService);
            this.RostersTabViewModel = new RostersTabViewModel(dataService);
        }

        /// <summary>
        /// Gets or sets the Game tab view model.
        /// </summary>
        public GameTabViewModel GameTabViewModel { get; set; }

        /// <summary>
        /// Gets or sets the Scoreboard tab view model.
        /// </summary>
        public ScoreboardTabViewModel ScoreboardTabViewModel { get; set; }

        /// <summary>
        /// Gets or sets the Standings tab view model.
        /// </summary>
        public StandingsTabViewModel StandingsTabViewModel { get; set; }

        /// <summary>
        /// Gets or sets the Rosters tab view model.
        /// </summary>
        public RostersTabViewModel RostersTabViewModel { get; set; }
    }
}
