using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Sports.Baseball.UserControls.Views
{
    /// <summary>
    /// The current game; its DataContext is a GameViewModel.
    /// </summary>
    public partial class GameUserControl : UserControl
    {
        public GameUserControl()
        {
            InitializeComponent();
        }
    }
}
