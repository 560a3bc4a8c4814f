/*
 * Builds the baseball formatting page. The constructor pairs the baseball formatting manager with
 * the default baseball configuration, read from an embedded XML resource, and hands both to a
 * SportConfigurationViewModel with the section table. The table maps each page section title to a
 * group key. The view model looks that key up among the default configuration's formatting, stat
 * category and stat split groups.
 */
using System.Windows.Controls;
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Domain.Utilities;
using SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.Configuration;

namespace SportsDataInterface.Presentation.Sports.Baseball.UserControls.Views
{
    /// <summary>
    /// Project baseball formatting, one group a section; its DataContext is a SportConfigurationViewModel.
    /// </summary>
    public partial class BaseballConfigurationControl : UserControl
    {
        /// <summary>
        /// The sections App gives this page, each with the configuration group it shows.
        /// </summary>
        private static readonly Dictionary<string, string> SectionGroups = new Dictionary<string, string>
        {
            { "Innings Pitched", "BaseballInningsPitched" },
            { "Inning Formats", "BaseballInningFormats" },
            { "Game State Formats", "BaseballCustomInningFormats" },
            { "Hitting Categories", "HittingCategories" },
            { "Hitting Splits", "HittingSplits" },
            { "Pitching Categories", "PitchingCategories" },
            { "Pitching Splits", "PitchingSplits" },
            { "Standings Formats", "BaseballStandings" },
        };

        public BaseballConfigurationControl()
        {
            InitializeComponent();

            // The resource name must match a resource embedded in the assembly that holds
            // BaseballFormattingManager. The default configuration decides which groups and item
            // keys appear, while the shown values are read through the manager.
            DataContext = new SportConfigurationViewModel(BaseballFormattingManager.Instance,
                XmlConverter.DeserializeObjectFromResource<BaseballConfiguration>(typeof(BaseballFormattingManager).Assembly, "SportsDataInterface.Domain.Sports.Baseball.Resources.DefaultBaseballConfiguration.xml"),
                SectionGroups);
        }
    }
}
