/*
 * Gives project commands shared access to the project manager, the project container, the project
 * state view model and the two dialog services. Each property is static and asks DependencyManager
 * for the service on every read, so nothing is cached here and a read always gets whatever the
 * manager currently resolves. ProjectContainer is reached through ProjectManager rather than being
 * resolved on its own. The class is abstract with an empty protected constructor, so it is used
 * only as a base for concrete commands.
 */
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Presentation.Common.ViewModels;

namespace SportsDataInterface.Presentation.Common.Commands
{
    public abstract class BaseProjectCommand : BaseCommand
    {
        protected static IProjectManager ProjectManager
        {
            get
            {
                // Use dependency injection to get the service
                return DependencyManager.Instance.ResolveInstance<IProjectManager>();
            }
        }

        protected static IProjectContainer ProjectContainer
        {
            get
            {
                // This reads ProjectManager first, so each access resolves the manager again and
                // returns the container it holds at that moment.
                return ProjectManager.ProjectContainer;
            }
        }

        protected static IProjectStateViewModel ProjectState
        {
            get
            {
                // Use dependency injection to get the service
                return DependencyManager.Instance.ResolveInstance<IProjectStateViewModel>();
            }
        }

        protected static IProjectDialogService ProjectDialogService
        {
            get
            {
                // Use dependency injection to get the service
                return DependencyManager.Instance.ResolveInstance<IProjectDialogService>();
            }
        }

        protected static IApplicationDialogService ApplicationDialogService
        {
            get
            {
                // Use dependency injection to get the service
                return DependencyManager.Instance.ResolveInstance<IApplicationDialogService>();
            }
        }

        /// <summary>
        /// The constructor is empty because derived commands carry no state from this class;
        /// everything they need comes from the static properties.
        /// </summary>
        protected BaseProjectCommand()
        {
        }
    }
}
