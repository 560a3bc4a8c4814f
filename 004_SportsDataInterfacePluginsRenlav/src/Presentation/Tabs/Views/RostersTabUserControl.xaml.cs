namespace SportsDataInterface.Plugins.RenlavanMlb.Presentation.Tabs.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for RostersTabUserControl.
    /// </summary>
    public partial class RostersTabUserControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RostersTabUserControl"/> class.
        /// </summary>
        public RostersTabUserControl()
        {
            // Loads the XAML: one roster view each for RostersTabViewModel's MLB and game rosters.
            this.InitializeComponent();
        }
    }
}
