namespace SportsDataInterface.Plugins.RenlavanMlb.Presentation.Tabs.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using SportsDataInterface.Plugins.RenlavanMlb.Presentation.Tabs.ViewModels;
    using SportsDataInterface.Domain.Sports.Baseball.Services;

    /// <summary>
    /// Game scoreboard tab
    /// </summary>
    public partial class GameTabUserControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GameTabUserControl"/> class.
        /// </summary>
        public GameTabUserControl()
        {
            // All behaviour comes from bindings; MainTabControl sets the DataContext to
            // GameTabViewModel, whose one command both starts and stops the feed.
            this.InitializeComponent();
        }
    }
}
