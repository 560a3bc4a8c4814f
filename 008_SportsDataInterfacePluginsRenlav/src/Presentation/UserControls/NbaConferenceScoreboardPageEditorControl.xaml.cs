/*
 * Code-behind for the NBA conference scoreboard page editor control; the constructor only loads
 * its XAML and adds no logic.
 */
using System.Windows.Controls;

namespace SportsDataInterface.Plugins.RenlavanNba.Presentation.UserControls
{
    /// <summary>
    /// Interaction logic for NbaConferenceScoreboardPageEditorControl.xaml
    /// </summary>
    public partial class NbaConferenceScoreboardPageEditorControl : UserControl
    {
        public NbaConferenceScoreboardPageEditorControl()
        {
            InitializeComponent();
        }
    }
}
