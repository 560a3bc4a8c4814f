/*
 * A command that adds a UserElement chosen in the project dialog. The chosen element gets its
 * properties from PageServiceManager, and a numeric suffix is added until its name does not clash
 * with any element already in the collection.
 */
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Collections;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    public class AddUserElementCommand : AddProjectEntityCommand<UserElement>
    {
        public AddUserElementCommand( ProjectEntityCollection<UserElement> container )
            : base( container, () => SelectUserElement( container ) ) { }

        /// <summary>
        /// This returns null when the dialog service does not resolve or nothing is selected. The
        /// properties are filled before the name is checked.
        /// </summary>
        private static UserElement SelectUserElement(IEnumerable<UserElement> container)
        {
            // Use dependency injection to get the service
            var dialogService = DependencyManager.Instance.ResolveInstance<IProjectDialogService>();        
            var element = dialogService?.SelectUserElement();
            if (element != null)
            {
                element.Properties = PageServiceManager.Instance.GetUserElementProperties( element );
                int nextName = 2;
                // Each suffix is appended to the name as it stands after the last pass, not to the
                // original. So "Clock" with "Clock" present becomes "Clock2", and if "Clock2" also
                // exists it becomes "Clock23".
                while (container.Any(x => x.Name == element.Name))
                {
                    element.Name = string.Format("{0}{1}", element.Name, nextName++);
                }

                return element;
            }

            return null;
        }
    }
}
