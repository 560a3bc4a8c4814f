/*
 * Code-behind for the hit chart tab view; the constructor only loads its XAML and adds no logic.
 */
using System.Windows.Controls;

namespace SportsDataInterface.Plugins.RenlavanNba.Presentation.Tabs.Views
{
    /// <summary>
    /// Interaction logic for HitChartTabUserControl.xaml
    /// </summary>
    public partial class HitChartTabUserControl : UserControl
    {
        public HitChartTabUserControl()
        {
            InitializeComponent();
        }
    }
}
