using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Presentation.Common.ViewModels.Configuration
{
	using Domain.CgServices;
	using Domain.Configuration;
	using Domain.Managers;

	/// <summary>
	/// General settings: the CG service in use with its settings, and the live insert options.
	/// </summary>
	public class GeneralViewModel : CategoryConfigurationViewModel
	{
		public GeneralViewModel()
		{
			SettingsManager = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>().GetSettingsManager<GlobalSettingsManager>();
			CgServices = CgServiceManager.Instance.Services.Select(x => new CgServiceViewModel(x)).ToList();
		}

		public GlobalSettingsManager SettingsManager { get; }

		public IEnumerable<CgServiceViewModel> CgServices { get; }

		/// <summary>
		/// Selecting a service starts it in place of the current one; the manager stores its name.
		/// </summary>
		public CgServiceViewModel SelectedCgService
		{
			get => CgServices.FirstOrDefault(x => x.Service == CgServiceManager.Instance.SelectedService);
			set
			{
				CgServiceManager.Instance.SelectedService = value?.Service;
				OnPropertyChanged(nameof(SelectedCgService));
			}
		}
	}
}
