namespace SportsDataInterface.Plugins.RenlavanMlb.Presentation.Tabs.ViewModels
{
    using SportsDataInterface.Domain.Sports.Baseball.Services;
    using SportsDataInterface.Presentation.Common.ViewModels;

    /// <summary>
    /// HitChart tab view model.
    /// </summary>
    public class HitChartTabViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HitChartTabViewModel"/> class.
        /// </summary>
        /// <param name="dataService">Data Service.</param>
        public HitChartTabViewModel(IBaseballDataService dataService)
        {
        }
    }
}
