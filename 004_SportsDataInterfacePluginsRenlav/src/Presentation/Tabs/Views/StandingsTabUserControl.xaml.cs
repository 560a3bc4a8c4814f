namespace SportsDataInterface.Plugins.RenlavanMlb.Presentation.Tabs.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for StandingsTabUserControl.
    /// </summary>
    public partial class StandingsTabUserControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StandingsTabUserControl"/> class.
        /// </summary>
        public StandingsTabUserControl()
        {
            // Loads the XAML, which binds the shared standings control to StandingsViewModel from
            // its DataContext.
            this.InitializeComponent();
        }
    }
}
