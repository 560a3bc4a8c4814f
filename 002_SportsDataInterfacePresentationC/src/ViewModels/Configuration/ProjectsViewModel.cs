namespace SportsDataInterface.Presentation.Common.ViewModels.Configuration
{
	using System.Windows.Input;
	using Commands.Projects;
	using Domain.Configuration;
	using Domain.Managers;

	/// <summary>
	/// The project in use: its name, and loading or saving it elsewhere.
	/// </summary>
	public class ProjectsViewModel : CategoryConfigurationViewModel
	{
		public ProjectsViewModel()
		{
			SettingsManager = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>().GetSettingsManager<GlobalSettingsManager>();
		}

		public GlobalSettingsManager SettingsManager { get; }

		public ICommand LoadProjectCommand { get; } = new LoadProjectCommand();

		public ICommand SaveProjectAsCommand { get; } = new SaveProjectAsCommand();
	}
}
