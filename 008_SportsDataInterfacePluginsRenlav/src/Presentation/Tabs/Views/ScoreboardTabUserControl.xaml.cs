/*
 * Code-behind for the scoreboard tab view; the constructor only loads its XAML and adds no logic.
 */
using System.Windows.Controls;

namespace SportsDataInterface.Plugins.RenlavanNba.Presentation.Tabs.Views
{
    /// <summary>
    /// Interaction logic for ScoreboardTabUserControl.xaml
    /// </summary>
    public partial class ScoreboardTabUserControl : UserControl
    {
        public ScoreboardTabUserControl()
        {
            InitializeComponent();
        }
    }
}
