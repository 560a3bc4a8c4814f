/*
 * Code-behind for the NBA league scoreboard page editor control; the constructor only loads its
 * XAML and adds no logic.
 */
using System.Windows.Controls;

namespace SportsDataInterface.Plugins.RenlavanNba.Presentation.UserControls
{
    /// <summary>
    /// Interaction logic for NbaLeagueScoreboardPageEditorControl.xaml
    /// </summary>
    public partial class NbaLeagueScoreboardPageEditorControl : UserControl
    {
        public NbaLeagueScoreboardPageEditorControl()
        {
            InitializeComponent();
        }
    }
}
