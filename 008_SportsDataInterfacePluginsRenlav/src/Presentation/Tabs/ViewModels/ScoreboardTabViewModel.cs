/*
 * Wraps a ScoreboardViewModel built from the given data service so the scoreboard tab can bind to
 * it; the tab adds no state or logic of its own.
 */
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Presentation.Sports.Basketball.UserControls.ViewModels.Scoreboard;

namespace SportsDataInterface.Plugins.RenlavanNba.Presentation.Tabs.ViewModels
{
    public class ScoreboardTabViewModel : ViewModelBase
    {
        public ScoreboardViewModel ScoreboardViewModel { get; set; }

        public ScoreboardTabViewModel(IBasketballDataService dataService)
        {
            ScoreboardViewModel = new ScoreboardViewModel(dataService);
        }
    }
}
