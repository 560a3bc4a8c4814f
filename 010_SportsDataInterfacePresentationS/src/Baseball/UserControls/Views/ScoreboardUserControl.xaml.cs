using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Sports.Baseball.UserControls.Views
{
    /// <summary>
    /// The scoreboard games; its DataContext is a ScoreboardViewModel.
    /// </summary>
    public partial class ScoreboardUserControl : UserControl
    {
        public ScoreboardUserControl()
        {
            InitializeComponent();
        }
    }
}
