/*
 * Code-behind for the standings tab view; the constructor only loads its XAML and adds no logic.
 */
using System.Windows.Controls;

namespace SportsDataInterface.Plugins.RenlavanNba.Presentation.Tabs.Views
{
    /// <summary>
    /// Interaction logic for StandingsTabUserControl.xaml
    /// </summary>
    public partial class StandingsTabUserControl : UserControl
    {
        public StandingsTabUserControl()
        {
            InitializeComponent();
        }
    }
}
