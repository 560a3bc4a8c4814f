/*
 * Hosts the live inserts screen. It creates its view model as the DataContext, restores the list
 * column width from the settings manager, and shows or hides the output panel whenever the
 * LiveInsertShowOutput setting changes. Row heights are saved when the panel is hidden and put
 * back when it is shown. The SizeChanged handlers write the current list width and output height
 * back into the settings, so the next instance starts with them.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Presentation.Common.ViewModels.LiveInserts;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.LiveInserts
{
    /// <summary>
    /// Interaction logic for LiveInsertsView.xaml
    /// </summary>
    public partial class LiveInsertsView : UserControl
    {
        /// <summary>
        /// These fields keep the row heights while the output is hidden. GridLength.Auto in the
        /// output one means no usable height was saved.
        /// </summary>
        private GridLength _previousContentGridRowHeight;
        private GridLength _previousOutputGridRowHeight;
        private LiveInsertsViewModel _viewModel;

        public LiveInsertsView()
        {
            this.InitializeComponent();

            _viewModel = new LiveInsertsViewModel();
            this.DataContext = _viewModel;

            _viewModel.SettingsManager.PropertyChanged += SettingsManager_PropertyChanged;

            // Captures the XAML heights before UpdateOutputVisibility runs, because showing the
            // output reads these fields as the heights to restore.
            _previousContentGridRowHeight = _contentGridRow.Height;
            _previousOutputGridRowHeight = _outputGridRow.Height;

            _listGridColumn.Width = new GridLength(_viewModel.SettingsManager.LiveInsertListSize);

            this.UpdateOutputVisibility();
        }

        private void SettingsManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(GlobalSettingsManager.LiveInsertShowOutput))
            {
                this.UpdateOutputVisibility();
            }
        }

        private void UpdateOutputVisibility()
        {
            if (_viewModel.SettingsManager.LiveInsertShowOutput)
            {
                // Auto means the saved height came from a collapsed row, so it falls back to a
                // star content row and the pixel output size stored in settings.
                if (_previousOutputGridRowHeight == GridLength.Auto)
                {
                    _previousContentGridRowHeight = new GridLength(1, GridUnitType.Star);
                    _previousOutputGridRowHeight = new GridLength(_viewModel.SettingsManager.LiveInsertOutputSize);
                }

                _contentGridRow.Height = _previousContentGridRowHeight;
                _outputGridRow.Height = _previousOutputGridRowHeight;

                _outputSplitter.Visibility = Visibility.Visible;
                _output.Visibility = Visibility.Visible;
            }
            else
            {
                // Saves the current heights, including any splitter drag, before collapsing, so
                // the next show restores them.
                _previousContentGridRowHeight = _contentGridRow.Height;
                _previousOutputGridRowHeight = _outputGridRow.Height;

                _contentGridRow.Height = new GridLength(1, GridUnitType.Star);
                _outputGridRow.Height = GridLength.Auto;

                _outputSplitter.Visibility = Visibility.Collapsed;
                _output.Visibility = Visibility.Collapsed;
            }
        }

        private void _output_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            // Skipped while hidden, since the collapsed output shrinks to zero height and would
            // otherwise overwrite the stored size.
            if (_viewModel.SettingsManager.LiveInsertShowOutput)
            {
                _viewModel.SettingsManager.LiveInsertOutputSize = e.NewSize.Height;
            }
        }

        private void _list_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A width of 250 is stored as 250, which the next constructor applies as a 250-pixel
            // column.
            _viewModel.SettingsManager.LiveInsertListSize = e.NewSize.Width;
        }
    }
}
