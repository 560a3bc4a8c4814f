using System.Linq;
using System.Windows.Input;

namespace SportsDataInterface.Presentation.Common.ViewModels.LiveInserts
{
	using Domain.PageServices;
	using Domain.Projects;
	using Commands.Projects;

	/// <summary>
	/// View model of user element.
	/// </summary>
	public class UserElementViewModel : ProjectEntityViewModel<UserElement>
	{
		/// <summary>
		/// Create a new instance of UserElementViewModel class.
		/// </summary>
		/// <param name="model">Reference to model.</param>
		public UserElementViewModel(UserElement model) : base(model)
		{
			// The remove command is bound to this model once, at construction.
			RemoveUserElementCommand = new RemoveUserElementCommand(model);

			// Looks up the page service whose Id matches the element's ServiceId, then the element
			// whose Name matches its Type.
			var services = PageServiceManager.Instance.GetPageServices();
			var service = services.FirstOrDefault(x => x.Id == model.ServiceId);
			var userElement = service?.GetUserElements().FirstOrDefault(x => x.Name == model.Type);
			// Falls back to "<invalid>" when no service or matching element is found, so the label
			// is never null.
			Label = userElement?.Label ?? "<invalid>";
		}

		/// <summary>
		/// Get user element label.
		/// </summary>
		public string Label { get; }

		protected override void PerformRelease()
		{
			base.PerformRelease();
		}

		/// <summary>
		/// Get command that remove user element call.
		/// </summary>
		public ICommand RemoveUserElementCommand
		{
			get;
		}
	}
}
