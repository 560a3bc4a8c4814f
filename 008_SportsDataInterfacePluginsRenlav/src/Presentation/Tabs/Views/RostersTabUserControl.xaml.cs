/*
 * Code-behind for the rosters tab view; the constructor only loads its XAML and adds no logic.
 */
using System.Windows.Controls;

namespace SportsDataInterface.Plugins.RenlavanNba.Presentation.Tabs.Views
{
    /// <summary>
    /// Interaction logic for RostersTabUserControl.xaml
    /// </summary>
    public partial class RostersTabUserControl : UserControl
    {
        public RostersTabUserControl()
        {
            InitializeComponent();
        }
    }
}
