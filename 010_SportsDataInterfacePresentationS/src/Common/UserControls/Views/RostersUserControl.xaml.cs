using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.Views
{
    /// <summary>
    /// Roster teams and players with editable names, jerseys and positions; its DataContext is a RostersViewModel or GameRostersViewModel.
    /// </summary>
    public partial class RostersUserControl : UserControl
    {
        public RostersUserControl()
        {
            InitializeComponent();
        }
    }
}
