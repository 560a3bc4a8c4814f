namespace SportsDataInterface.Plugins.RenlavanMlb.Presentation.UserControls
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for MlbConferenceScoreboardPageEditorControl.
    /// </summary>
    public partial class MlbConferenceScoreboardPageEditorControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MlbConferenceScoreboardPageEditorControl"/> class.
        /// </summary>
        public MlbConferenceScoreboardPageEditorControl()
        {
            // Loads the paired XAML: the page range masks and the one-game-per-page switch of the
            // properties of the page it is hosted in.
            this.InitializeComponent();
        }
    }
}
