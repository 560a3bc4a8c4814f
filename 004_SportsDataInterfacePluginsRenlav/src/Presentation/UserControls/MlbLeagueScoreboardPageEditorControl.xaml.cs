namespace SportsDataInterface.Plugins.RenlavanMlb.Presentation.UserControls
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for MlbLeagueScoreboardPageEditorControl.
    /// </summary>
    public partial class MlbLeagueScoreboardPageEditorControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MlbLeagueScoreboardPageEditorControl"/> class.
        /// </summary>
        public MlbLeagueScoreboardPageEditorControl()
        {
            // Loads the paired XAML: the one-game-per-page switch of the hosting page's properties.
            this.InitializeComponent();
        }
    }
}
