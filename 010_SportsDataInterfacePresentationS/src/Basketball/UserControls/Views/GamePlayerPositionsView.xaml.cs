using System.Windows;

namespace SportsDataInterface.Presentation.Sports.Basketball.UserControls.Views
{
    /// <summary>
    /// Dialog for the players' primary positions; its DataContext is a GamePlayerPositionsViewModel.
    /// </summary>
    public partial class GamePlayerPositionsView : Window
    {
        public GamePlayerPositionsView()
        {
            InitializeComponent();
        }
    }
}
