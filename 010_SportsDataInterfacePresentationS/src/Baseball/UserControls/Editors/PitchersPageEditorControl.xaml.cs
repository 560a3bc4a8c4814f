using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Sports.Baseball.UserControls
{
    /// <summary>
    /// Page properties editor; it edits Model.Properties of the page view model in its DataContext.
    /// </summary>
    public partial class PitchersPageEditorControl : UserControl
    {
        public PitchersPageEditorControl()
        {
            InitializeComponent();
        }
    }
}
