using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Sports.Basketball.UserControls.Views
{
    /// <summary>
    /// The current game with its shots; its DataContext is a GameViewModel.
    /// </summary>
    public partial class GameUserControl : UserControl
    {
        public GameUserControl()
        {
            InitializeComponent();
        }
    }
}
