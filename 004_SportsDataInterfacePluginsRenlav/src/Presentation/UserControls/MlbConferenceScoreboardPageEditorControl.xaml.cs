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
            // Loads the paired XAML, which holds only an empty Grid, so this editor renders
            // nothing.
            this.InitializeComponent();
        }
    }
}
