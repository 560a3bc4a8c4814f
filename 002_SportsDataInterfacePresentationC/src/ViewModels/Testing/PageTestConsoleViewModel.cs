using System;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Presentation.Common.Commands;

namespace SportsDataInterface.Presentation.Common.ViewModels.Testing
{
    /// <summary>
    /// Wraps one test entry and holds nothing else, so releasing it only sets Released.
    /// </summary>
    public class PageTestEntryViewModel: BaseViewModel
    {
        public PageTestEntryViewModel(PageTestEntry model)
        {
            Model = model;
        }

        public PageTestEntry Model { get; }
    }

    /// <summary>
    /// Shows the results of the latest page test and lets the user run a test on the selected page
    /// or hide the console.
    /// </summary>
    public class PageTestConsoleViewModel: BaseViewModel
    {
        /// <summary>
        /// Test results.
        /// </summary>
        public ViewModelCollection<PageTestEntryViewModel> Results { get; } = [];

        /// <summary>
        /// Initializes a new <see cref="PageTestConsoleViewModel"/>.
        /// </summary>
        public PageTestConsoleViewModel()
        {
            try
            {
                ProjectState = DependencyManager.Instance.ResolveInstance<IProjectStateViewModel>();
                PageTestService = DependencyManager.Instance.ResolveInstance<IPageTestService>();
                PageTestService.TestCompleted += PageTestService_TestCompleted;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Event handler that is called when the test task is completed.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        private void PageTestService_TestCompleted(object sender, PageTestResultsEventArgs e)
        {
            // Each completed test replaces all results. Results owns its items, so Clear releases
            // the previous entry view models.
            Results.Clear();
            foreach (var entry in e.Results)
            {
                Results.Add(new(entry));
            }
        }

        /// <summary>
        /// The page test service.
        /// </summary>
        public IPageTestService PageTestService { get; }

        /// <summary>
        /// The project state view model.
        /// </summary>
        public IProjectStateViewModel ProjectState { get; }

        /// <summary>
        /// Command to run the test.
        /// </summary>
        public RelayCommand RunTestCommand => new RelayCommand(RunTestAsync);

        /// <summary>
        /// Command to the close the console.
        /// </summary>
        public RelayCommand CloseConsoleCommand => new RelayCommand((o) => PageTestService.IsConsoleVisible = false);

        /// <summary>
        /// Runs a test on the active page.
        /// </summary>
        /// <param name="o">Unused.</param>
        private async void RunTestAsync(object o)
        {
            // The selection is read when the command runs, not when the command was created.
            await PageTestService.RunTestAsync(ProjectState.SelectedPage);
        }
    }
}
