using System.Linq;
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    /// <summary>
    /// Command used to set the page from a Page Element's property grid
    /// </summary>
    public class SelectLinkedBasePageCommand : BaseProjectCommand
    {
        /// <summary>
        /// Reference to the page to update
        /// </summary>
        private Page _page = null;
        #region Construction
        public SelectLinkedBasePageCommand(Page page)
        {
            _page = page;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Run the command
        /// </summary>
        public override void Execute(object parameter)
        {
            var projectDialogService = DependencyManager.Instance.ResolveInstance<IProjectDialogService>();
            // A missing dialog service and a cancelled selection both give null. LinkedBasePageId
            // is then left as it was and the project is not saved.
            var page = projectDialogService?.SelectLinkedBasePage();
            if (null != page)
            {
                // Only the chosen page's Id is kept, on the page passed at construction.
                _page.LinkedBasePageId = page.Id;
                ProjectManager.Save();
            }
        }

        #endregion
    }
}
