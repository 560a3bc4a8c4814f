/*
 * Builds its own ScriptsViewModel as data context and keeps the script list column width in the
 * view model's SettingsManager.
 */
using SportsDataInterface.Presentation.Common.ViewModels.Scripts;
using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.Scripts
{
    public partial class ScriptsView : UserControl
    {
        private ScriptsViewModel _viewModel;

        public ScriptsView()
        {
            InitializeComponent();

            _viewModel = new ScriptsViewModel();

            this.DataContext = _viewModel;

            _listGridColumn.Width = new GridLength(_viewModel.SettingsManager.ScriptListSize);
        }

        private void _list_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Saves the new width whenever this handler fires, and the constructor reads the same
            // value back into the column.
            _viewModel.SettingsManager.ScriptListSize = e.NewSize.Width;
        }
    }
}
