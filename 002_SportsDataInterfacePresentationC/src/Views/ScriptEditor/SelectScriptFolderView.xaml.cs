using System.Windows;

namespace SportsDataInterface.Presentation.Common.Views.ScriptEditor
{
    /// <summary>
    /// Dialog window; the opener supplies its view model.
    /// </summary>
    public partial class SelectScriptFolderView : Window
    {
        public SelectScriptFolderView()
        {
            InitializeComponent();
        }
    }
}
