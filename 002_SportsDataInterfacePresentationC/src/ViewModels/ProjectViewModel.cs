/*
 * Base for view models that work with the current project. The constructor reads the global
 * settings once, while the project manager, its container and the project state are looked up
 * again through the dependency manager on every property read.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Configuration;

namespace SportsDataInterface.Presentation.Common.ViewModels
{
    public abstract class ProjectViewModel : BaseViewModel
    {
        public ProjectViewModel()
        {
            // IConfigurationContainer must be resolvable here, before any derived view model is
            // constructed.
            var configurationContainer = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>();
            SettingsManager = configurationContainer.GetSettingsManager<GlobalSettingsManager>();
        }

        protected IProjectManager ProjectManager
        {
            get { return DependencyManager.Instance.ResolveInstance<IProjectManager>(); }
        }

        protected IProjectContainer ProjectContainer
        {
            // Resolves the project manager anew on each read, then takes its container.
            get { return this.ProjectManager.ProjectContainer; }
        }

        protected IProjectStateViewModel ProjectState
        {
            get { return DependencyManager.Instance.ResolveInstance<IProjectStateViewModel>(); }
        }

        public GlobalSettingsManager SettingsManager { get; }
    }
}
