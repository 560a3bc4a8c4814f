/*
 * Hosts the page setup screen. It creates its view model as the DataContext, resolves the page
 * test service from the dependency manager, and shows or hides the test console whenever that
 * service's IsConsoleVisible changes. The field list and console row heights are saved when the
 * console hides and restored when it shows. The SizeChanged handlers write the list width and
 * console height into the settings manager, and the constructor reads the list width back for the
 * list column.
 */
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Presentation.Common.ViewModels.PageSetup;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using UserControl = System.Windows.Controls.UserControl;

namespace SportsDataInterface.Presentation.Common.Views.PageSetup
{
    /// <summary>
    /// Interaction logic for PageSetupView.xaml
    /// </summary>
    public partial class PageSetupView : UserControl
    {
        /// <summary>
        /// Source of the console visibility flag. It must be resolved before
        /// UpdatePageTestConsoleVisibility runs, since that method reads it.
        /// </summary>
        private IPageTestService _pageTestService;
        private GridLength _previousfieldListGridRowHeight;
        /// <summary>
        /// Auto here marks that no usable console height is saved.
        /// </summary>
        private GridLength _previousPageTestConsoleGridRowHeight;
        private PageSetupViewModel _viewModel;

        public PageSetupView()
        {
            this.InitializeComponent();

            _viewModel = new PageSetupViewModel();
            this.DataContext = _viewModel;

            _pageTestService = DependencyManager.Instance.ResolveInstance<IPageTestService>();
            _pageTestService.PropertyChanged += PageTestService_PropertyChanged;
            _previousfieldListGridRowHeight = _fieldListGridRow.Height;
            _previousPageTestConsoleGridRowHeight = _pageTestConsoleGridRow.Height;

            _listGridColumn.Width = new GridLength(_viewModel.SettingsManager.PageSetupListSize);

            this.UpdatePageTestConsoleVisibility();
        }

        private void PageTestService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IPageTestService.IsConsoleVisible))
            {
                this.UpdatePageTestConsoleVisibility();
            }
        }

        private void UpdatePageTestConsoleVisibility()
        {
            if (_pageTestService.IsConsoleVisible)
            {
                // Auto means the saved heights came from a collapsed console, so it falls back to
                // a star field list row and the console size stored in settings; a stored 200
                // gives a 200-pixel row.
                if (_previousPageTestConsoleGridRowHeight == GridLength.Auto)
                {
                    _previousfieldListGridRowHeight = new GridLength(1, GridUnitType.Star);
                    _previousPageTestConsoleGridRowHeight = new GridLength(_viewModel.SettingsManager.PageSetupConsoleSize);
                }

                _fieldListGridRow.Height = _previousfieldListGridRowHeight;
                _pageTestConsoleGridRow.Height = _previousPageTestConsoleGridRowHeight;

                _pageTestConsoleSplitter.Visibility = Visibility.Visible;
                _pageTestConsole.Visibility = Visibility.Visible;
            }
            else
            {
                // Saves the current heights, including any splitter drag, before collapsing, so
                // the next show restores them.
                _previousfieldListGridRowHeight = _fieldListGridRow.Height;
                _previousPageTestConsoleGridRowHeight = _pageTestConsoleGridRow.Height;

                _fieldListGridRow.Height = new GridLength(1, GridUnitType.Star);
                _pageTestConsoleGridRow.Height = GridLength.Auto;

                _pageTestConsoleSplitter.Visibility = Visibility.Collapsed;
                _pageTestConsole.Visibility = Visibility.Collapsed;
            }
        }

        private void _list_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            _viewModel.SettingsManager.PageSetupListSize = e.NewSize.Width;
        }

        private void _pageTestConsole_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Only recorded while the console is shown, because the collapsed console reports zero
            // height, which would otherwise replace the saved size.
            if (_pageTestService.IsConsoleVisible)
            {
                _viewModel.SettingsManager.PageSetupConsoleSize = e.NewSize.Height;
            }
        }
    }
}
