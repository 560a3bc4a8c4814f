namespace SportsDataInterface.Plugins.RenlavanMlb.Presentation.Tabs.ViewModels
{
    using SportsDataInterface.Domain.Sports.Baseball.Services;
    using SportsDataInterface.Presentation.Common.ViewModels;
    using SportsDataInterface.Presentation.Sports.Baseball.UserControls.ViewModels.Scoreboard;

    /// <summary>
    /// Scoreboard tab view model for Renlavan MLB.
    /// </summary>
    public class ScoreboardTabViewModel : ViewModelBase
    {
        /// <summary>
        /// Gets or sets the scoreboard view model.
        /// </summary>
        public ScoreboardViewModel ScoreboardViewModel { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScoreboardTabViewModel"/> class.
        /// </summary>
        /// <param name="baseballDataService">Baseball data service.</param>
        public ScoreboardTabViewModel(IBaseballDataService baseballDataService)
        {
            // Created once here; the scoreboard tab's XAML binds this instance as the scoreboard
            // control's DataContext.
            this.ScoreboardViewModel = new ScoreboardViewModel(baseballDataService);
        }
    }
}
