/*
 * Code-behind for the game tab view; the constructor only loads its XAML and adds no logic.
 */
using System.Windows.Controls;

namespace SportsDataInterface.Plugins.RenlavanNba.Presentation.Tabs.Views
{
    /// <summary>
    /// Interaction logic for GameTabUserControl.xaml
    /// </summary>
    public partial class GameTabUserControl : UserControl
    {
        public GameTabUserControl()
        {
            InitializeComponent();
        }
    }
}
