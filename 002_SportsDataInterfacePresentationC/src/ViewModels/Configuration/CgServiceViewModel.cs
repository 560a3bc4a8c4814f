namespace SportsDataInterface.Presentation.Common.ViewModels.Configuration
{
	using Commands;
	using Domain.CgServices;

	/// <summary>
	/// One CG service on the General page. Its settings template is picked by the service's type;
	/// Update applies changed settings to the running service.
	/// </summary>
	public class CgServiceViewModel : BaseViewModel
	{
		public CgServiceViewModel(ICgService service)
		{
			Service = service;
		}

		public ICgService Service { get; }

		public string Name => Service.Name;

		public RelayCommand UpdateCommand => new RelayCommand(_ => Service.Update());
	}
}
