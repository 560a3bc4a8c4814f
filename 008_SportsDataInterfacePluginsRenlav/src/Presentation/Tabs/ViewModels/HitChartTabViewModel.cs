/*
 * Empty view model for the hit chart tab; it accepts the data service but keeps nothing from it.
 */
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Plugins.RenlavanNba.Services;

namespace SportsDataInterface.Plugins.RenlavanNba.Presentation.Tabs.ViewModels
{
    public class HitChartTabViewModel : ViewModelBase
    {
        public HitChartTabViewModel(RenlavanNbaDataService dataService)
        {
        }
    }
}
