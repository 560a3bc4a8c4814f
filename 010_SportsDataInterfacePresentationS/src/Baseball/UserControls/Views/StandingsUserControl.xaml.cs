using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Sports.Baseball.UserControls.Views
{
    /// <summary>
    /// Standings by conference and division; its DataContext is a StandingsViewModel.
    /// </summary>
    public partial class StandingsUserControl : UserControl
    {
        public StandingsUserControl()
        {
            InitializeComponent();
        }
    }
}
