using System;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Presentation.Common.ViewModels
{
    /// <summary>
    /// Manages the state of the project.
    /// </summary>
    public class ProjectStateViewModel : IProjectStateViewModel
    {
        /// <summary>
        /// The project manager.
        /// </summary>
        private IProjectManager _projectManager;

        /// <summary>
        /// The currently selected page in the project.
        /// </summary>
        private Page _selectedPage = null;

        /// <summary>
        /// The currently selected report in the project.
        /// </summary>
        private Report _selectedReport = null;

        /// <summary>
        /// The currently selectd script in the project.
        /// </summary>
        private Script _selectedScript = null;

        /// <summary>
        /// Initializes a new <see cref="ProjectStateViewModel"/>.
        /// </summary>
        public ProjectStateViewModel()
        {
            // Selections are cleared when a new project starts loading, so they never point at
            // entities from the previous project.
            _projectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();
            _projectManager.ProjectLoading += ProjectManager_ProjectLoading;
        }

        /// <summary>
        /// Event handler that fires when a project is being loaded.
        /// </summary>
        /// <param name="sender">The object that fired the project loading event.</param>
        /// <param name="e">The event arguments.</param>
        private void ProjectManager_ProjectLoading(object sender, EventArgs e)
        {
            // Each line raises its event only if something was selected. Because page, report and
            // script are cleared in this order, a report handler already sees the page as null.
            SelectedPage = null;
            SelectedReport = null;
            SelectedScript = null;
        }

        /// <summary>
        /// Event that fires when the selected page has changed.
        /// </summary>
        public event EventHandler SelectedPageChanged;

        /// <summary>
        /// The currently selected page in the project.
        /// </summary>
        public Page SelectedPage
        {
            get
            {
                return _selectedPage;
            }

            set
            {
                // Assigning the same page instance raises nothing. Null is a valid value meaning
                // no selection.
                FireChangedEvent(ref _selectedPage, value, SelectedPageChanged);
            }
        }

        /// <summary>
        /// Gets whether or not a page has been selected.
        /// </summary>
        public bool HasSelectedPage => SelectedPage != null;

        /// <summary>
        /// Event that fires when the selected report has
        /// changed.
        /// </summary>
        public event EventHandler SelectedReportChanged;

        /// <summary>
        /// The currently selected report in the project.
        /// </summary>
        public Report SelectedReport
        {
            get
            {
                return _selectedReport;
            }

            set
            {
                FireChangedEvent(ref _selectedReport, value, SelectedReportChanged);
            }
        }

        /// <summary>
        /// Gets whether or not a report has been selected.
        /// </summary>
        public bool HasSelectedReport => SelectedReport != null;

        /// <summary>
        /// Event that fires when the selected script has
        /// changed.
        /// </summary>
        public event EventHandler SelectedScriptChanged;

        /// <summary>
        /// The currently selected script in the project.
        /// </summary>
        public Script SelectedScript
        {
            get
            {
                return _selectedScript;
            }

            set
            {
                FireChangedEvent(ref _selectedScript, value, SelectedScriptChanged);
            }
        }

        /// <summary>
        /// Gets whether or not a script has been selected.
        /// </summary>
        public bool HasSelectedScript => SelectedScript != null;

        /// <summary>
        /// Fires the changed event when a value has changed.
        /// </summary>
        /// <typeparam name="T">The variable class type.</typeparam>
        /// <param name="variable">The variable reference being saved.</param>
        /// <param name="value">The new value being stored in the variable.</param>
        /// <param name="handler">The event handler for the changed event.</param>
        private void FireChangedEvent<T>(ref T variable, T value, EventHandler handler)
            where T: class
        {
            // With only a class constraint, != is reference equality even if T overloads ==. An
            // equal but distinct object therefore still counts as a change.
            if (variable != value)
            {
                // The field is updated before the handler runs, so handlers reading the property
                // see the new value. No PropertyChanged is raised, and the HasSelected values
                // change only alongside these events.
                variable = value;
                handler?.Invoke(this, EventArgs.Empty); 
            }
        }
    }
}
