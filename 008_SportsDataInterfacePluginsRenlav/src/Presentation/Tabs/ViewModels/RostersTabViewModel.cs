/*
 * Builds the rosters tab. It creates three roster view models for the "nba", "wnba" and "nbdl"
 * rosters taken from the shared RosterManager, plus a game rosters view model tied to the data
 * service.
 */
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.Rosters;

namespace SportsDataInterface.Plugins.RenlavanNba.Presentation.Tabs.ViewModels
{
    public class RostersTabViewModel : ViewModelBase
    {
        public RostersTabViewModel(BasketballDataService dataService)
        {
            // Each roster is looked up once, when this view model is constructed, and is cast to
            // IRoster for RostersViewModel.
            NbaRostersViewModel = new RostersViewModel((IRoster)RosterManager.Instance.GetRoster<BasketballRoster>("nba"));
            WnbaRostersViewModel = new RostersViewModel((IRoster)RosterManager.Instance.GetRoster<BasketballRoster>("wnba"));
            NbdlRostersViewModel = new RostersViewModel((IRoster)RosterManager.Instance.GetRoster<BasketballRoster>("nbdl"));
            GameRostersViewModel = new GameRostersViewModel(dataService);
        }

        public RostersViewModel NbaRostersViewModel { get; }

        public RostersViewModel WnbaRostersViewModel { get; }

        public RostersViewModel NbdlRostersViewModel { get; }

        public GameRostersViewModel GameRostersViewModel { get; }
    }
}
