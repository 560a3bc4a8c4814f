/*
 * Code-behind for a tab control that creates a PluginMainViewModel from the given data service and
 * sets it as DataContext before InitializeComponent loads the XAML.
 */
using SportsDataInterface.Plugins.RenlavanNba.Presentation.Main.ViewModels;
using SportsDataInterface.Plugins.RenlavanNba.Services;

namespace SportsDataInterface.Plugins.RenlavanNba.Presentation.Main.Views
{
    public partial class MainTabControl
    {
        public MainTabControl(RenlavanNbaDataService dataService)
        {
            DataContext = new PluginMainViewModel(dataService);

            InitializeComponent();
        }
    }
}
