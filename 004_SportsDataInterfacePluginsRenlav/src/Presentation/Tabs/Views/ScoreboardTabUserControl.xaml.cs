namespace SportsDataInterface.Plugins.RenlavanMlb.Presentation.Tabs.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ScoreboardTabUserControl.
    /// </summary>
    public partial class ScoreboardTabUserControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScoreboardTabUserControl"/> class.
        /// </summary>
        public ScoreboardTabUserControl()
        {
            // Loads the XAML, which binds the shared scoreboard control to ScoreboardViewModel
            // from its DataContext.
            this.InitializeComponent();
        }
    }
}
