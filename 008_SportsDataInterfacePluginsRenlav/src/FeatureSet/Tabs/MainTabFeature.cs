/*
 * Supplies the plugin's main tab, with its title, its icon and a control built over the injected
 * RenlavanNbaDataService.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Plugins.RenlavanNba.Presentation.Main.Views;
using SportsDataInterface.Plugins.RenlavanNba.Services;
using SportsDataInterface.Presentation.Common.Interfaces;

namespace SportsDataInterface.Plugins.RenlavanNba.FeatureSet.Tabs
{
    public class MainTabFeature : IPluginTab
    {
        private RenlavanNbaDataService _dataService { get; }

        public MainTabFeature(RenlavanNbaDataService dataService)
        {
            _dataService = dataService;
        }

        public string Name => "Renlavan Nba Main Tab";

        /// <summary>
        /// Each call creates a new MainTabControl, but every instance shares the single data
        /// service given to the constructor.
        /// </summary>
        public FrameworkElement GetTabControl()
        {
            return new MainTabControl(_dataService);
        }

        public string TabTitle => "NBA (Renlavan)";

        public string ProviderName => "Renlavan Nba Plugin";

        /// <summary>
        /// Each read loads a new BitmapImage from a PNG that is embedded as a resource in the
        /// plugin assembly.
        /// </summary>
        public ImageSource Icon => new BitmapImage(new Uri("pack://application:,,,/SportsDataInterface.Plugins.RenlavanNba;component/Resources/NbaPrimaryLogo.png"));
    }
}
