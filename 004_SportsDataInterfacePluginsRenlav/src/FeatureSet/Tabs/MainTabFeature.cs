/*
 * Supplies the plugin's main tab: its title, icon and a control built on the injected baseball
 * data service.
 */
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.Sports.Baseball.Services;
using SportsDataInterface.Plugins.RenlavanMlb.Presentation.Main.Views;
using SportsDataInterface.Presentation.Common.Interfaces;
using System;
using System.Windows;
using System.Windows.Media;

namespace SportsDataInterface.Plugins.RenlavanMlb.FeatureSet.Tabs
{
    public class MainTabFeature : IPluginTab, IPluginFeature
    {
        private readonly BaseballDataService _dataService;
        public MainTabFeature(BaseballDataService dataService)
        {
            _dataService = dataService;
        }
        #region Implementation of IPluginFeature

        public string Name => "Renlavan Mlb Main Tab";
        #endregion
        #region Implementation of IPluginTab

        /// <summary>
        /// Every call creates a new MainTabControl. All of these controls share the single data
        /// service passed in at construction.
        /// </summary>
        public FrameworkElement GetTabControl() => new MainTabControl(_dataService);

        public string TabTitle => "MLB (Renlavan)";

        public string ProviderName => "Renlavan Mlb Plugin";

        /// <summary>
        /// Loads the logo from the plugin assembly's embedded resources through a pack URI,
        /// creating a new image object on each read.
        /// </summary>
        public System.Windows.Media.ImageSource Icon => new System.Windows.Media.Imaging.BitmapImage(
            new Uri("pack://application:,,,/SportsDataInterface.Plugins.RenlavanMlb;component/Resources/MlbPrimaryLogo.png"));

        #endregion
    }
}
