namespace SportsDataInterface.Plugins.RenlavanMlb.Presentation.Tabs.ViewModels
{
    using SportsDataInterface.Domain.Sports.Baseball.Entities;
    using SportsDataInterface.Domain.Sports.Baseball.Services;
    using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
    using SportsDataInterface.Domain.Sports.Common.Managers;
    using SportsDataInterface.Domain.Sports.Common.Services;
    using SportsDataInterface.Presentation.Common.ViewModels;
    using SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.Rosters;

    /// <summary>
    /// Rosters tab view model.
    /// </summary>
    public class RostersTabViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RostersTabViewModel"/> class.
        /// </summary>
        /// <param name="dataService">Data service.</param>
        public RostersTabViewModel(BaseballDataService dataService)
        {
            // Wraps the shared roster registered under "mlb" in RosterManager, independent of the
            // selected game.
            this.MlbRostersViewModel = new RostersViewModel(RosterManager.Instance.GetRoster<BaseballRoster>("mlb"));
            this.GameRostersViewModel = new GameRostersViewModel(dataService);
        }

        /// <summary>
        /// Gets the rosters view model.
        /// </summary>
        public RostersViewModel MlbRostersViewModel { get; }

        /// <summary>
        /// Gets the game rosters view model.
        /// </summary>
        public GameRostersViewModel GameRostersViewModel { get; }
    }
}
