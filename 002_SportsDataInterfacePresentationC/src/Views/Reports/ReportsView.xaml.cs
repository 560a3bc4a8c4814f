/*
 * Builds its own ReportsViewModel as data context and keeps the report list column width in a
 * value held by the view model's SettingsManager.
 */
using SportsDataInterface.Presentation.Common.ViewModels.Reports;
using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.Reports
{
    public partial class ReportsView : UserControl
    {
        private ReportsViewModel _viewModel;

        public ReportsView()
        {
            InitializeComponent();

            _viewModel = new ReportsViewModel();

            this.DataContext = _viewModel;

            // Runs after InitializeComponent, because the named column exists only once the XAML
            // has been loaded.
            _listGridColumn.Width = new GridLength(_viewModel.SettingsManager.ReportListSize);
        }

        private void _list_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            _viewModel.SettingsManager.ReportListSize = e.NewSize.Width;
        }
    }
}
