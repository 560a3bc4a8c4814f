/*
 * Opens the tag browser dialog for one field and, when a tag is picked, passes it to a callback
 * supplied by the caller and then saves the project. Whether the command is enabled is left
 * entirely to a second callback given at construction.
 */
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Managers;
using System;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    /// <summary>
    /// Command used to define the tag for an element
    /// </summary>
    public class BrowseTagsCommand : BaseProjectCommand
    {
        private Field _field = null;
        private Action<string> _executeCallback = null;
        private Func<bool> _canExecuteCallback = null;

        #region Construction
        public BrowseTagsCommand(Field field, Action<string> executeCallback, Func<bool> canExecuteCallback)
        {
            _field = field;
            _executeCallback = executeCallback;
            _canExecuteCallback = canExecuteCallback;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Run the command
        /// </summary>
        public override void Execute(object parameter)
        {
            var projectDialogService = DependencyManager.Instance.ResolveInstance<IProjectDialogService>();
            // The null-conditional gives null when no dialog service is registered, so a missing
            // service and a browse that returns no tag both skip the callback and the save.
            var tag = projectDialogService?.BrowseTags(_field);
            if (null != tag)
            {
                _executeCallback.Invoke(tag);
                ProjectManager.Save();
            }
        }

        public override bool CanExecute(object parameter)
        {
            return _canExecuteCallback.Invoke();
        }

        #endregion

    }
}
