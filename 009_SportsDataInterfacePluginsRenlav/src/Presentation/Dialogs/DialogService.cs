/*
 * Shows the filter editor as a modal window owned by the application's main window and reports
 * whether the editor ended with a true result.
 */
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.Views;
using SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;
using SportsDataInterface.Plugins.RenlavanReports.Services;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Dialogs
{
    public class DialogService : IDialogService
    {
        /// <summary>
        /// ShowDialog blocks until the window closes. A DialogResult the view model never set, for
        /// example when the user closes the window directly, counts as false.
        /// </summary>
        public bool EditFilters(IFilterEditorService filterEditorService, ReportExecutionContext context, FilterPresets filterPresets, string selectedFilterName)
        {
            // Create the view and bind the view model.
            EditFiltersView view = new EditFiltersView();
            EditFiltersViewModel viewModel = new EditFiltersViewModel(filterEditorService, context, filterPresets, selectedFilterName);
            // The view model closes its window by raising Closed, which ends the ShowDialog call
            // below.
            viewModel.Closed += (s, e) => view.Close();
            view.DataContext = viewModel;
            view.Owner = System.Windows.Application.Current.MainWindow;

            // Show the dialog window.
            view.ShowDialog();

            // Return the dialog result.
            return viewModel.DialogResult ?? false;
        }
    }
}
