using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.Scripts
{
    /// <summary>
    /// Script folders and their scripts; the DataContext is the ScriptsViewModel of the host.
    /// </summary>
    public partial class ScriptListControl : UserControl
    {
        public ScriptListControl()
        {
            InitializeComponent();
        }
    }
}
