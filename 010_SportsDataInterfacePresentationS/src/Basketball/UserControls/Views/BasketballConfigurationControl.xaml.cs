using System.Windows.Controls;
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Basketball.Configuration;
using SportsDataInterface.Domain.Utilities;
using SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.Configuration;

namespace SportsDataInterface.Presentation.Sports.Basketball.UserControls.Views
{
    /// <summary>
    /// Project basketball formatting, one group a section; its DataContext is a SportConfigurationViewModel.
    /// </summary>
    public partial class BasketballConfigurationControl : UserControl
    {
        /// <summary>
        /// The sections App gives this page, each with the configuration group it shows.
        /// </summary>
        private static readonly Dictionary<string, string> SectionGroups = new Dictionary<string, string>
        {
            { "Period Formats", "BasketballPeriodFormatting" },
            { "Stat Formats", "BasketballStatsFormatting" },
            { "Stat Categories", "StatCategories" },
            { "Stat Splits", "StatSplits" },
            { "Standings Formats", "BasketballStandings" },
        };

        public BasketballConfigurationControl()
        {
            InitializeComponent();

            DataContext = new SportConfigurationViewModel(BasketballFormattingManager.Instance,
                XmlConverter.DeserializeObjectFromResource<BasketballConfiguration>(typeof(BasketballFormattingManager).Assembly, "SportsDataInterface.Domain.Sports.Basketball.Resources.DefaultBasketballConfiguration.xml"),
                SectionGroups);
        }
    }
}
